using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;


namespace PDCManager.PDCFeatureHandlers
{
    /// <summary>
    /// Updates the Printer Device Capabilities with the 'Page PDF Passthrough Activated' element
    /// if the printer supports passthrough (determined from BIDI data). If such an element
    /// already exists in the PDC, the method leaves it unchanged; otherwise it adds the element with the
    /// corresponding Enabled and Disabled options.
    /// </summary>
    public class PdfPassthroughActivatedHandler : IPDCFeatureHandler
    {
        private readonly RalbeTia.IPSALogger _log;
        private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;


        public PdfPassthroughActivatedHandler(RalbeTia.IPSALogger log, IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
        {
            _log = log;
            _pdcWrapper = pdcWrapper;
        }

        public void Update(Windows.Data.Xml.Dom.XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            _log.I(() => $"PdfPassthroughActivatedHandler() Update started");
    
            _pdcWrapper.Initialize(pdc);

            // With passthrough unsupported nothing is added, but Initialize has already bound the
            // wrapper to this document.
            if (ippBidiData.PdfPassthroughSupported)
            {
                // Check if the node already exists
                var passthroughNode = _pdcWrapper.GetFeatureNode(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated, createNewIfNotFound: false);

                if (passthroughNode == null)
                {
                    // Add a new node with Enabled/Disabled options
                    var node = _pdcWrapper.AddFeatureNode(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated);
                    // Enabled is added as the default option and Disabled as the other.
                    node.AddOption(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.Enabled, true);
                    node.AddOption(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.Disabled, false);
                }
            }
        }
    }
}
