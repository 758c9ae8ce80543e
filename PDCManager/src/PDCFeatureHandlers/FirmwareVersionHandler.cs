using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;
namespace PDCManager.PDCFeatureHandlers
{
    /// <summary>
    /// Generates FirmwareVersion PDC feature, and creates/updates the persisted FirmwareVersion node
    /// </summary>
    public class FirmwareVersionHandler : IPDCFeatureHandler
    {
        private readonly IPSALogger _log;
        private readonly IStringWrapper _string;
        private readonly IPersistenceManager _persistenceManager;

        public FirmwareVersionHandler(IPSALogger log, IStringWrapper stringWrapper, IPersistenceManager persistenceManager)
        {
            _log = log;
            _string = stringWrapper;
            _persistenceManager = persistenceManager;
        }

        /// <summary>
        /// Persists the firmware version, printer model and PDF passthrough compatibility of the printer when they changed
        /// </summary>
        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName,ref string strDefaultPdl)
        {
            _log.I(() => "FirmwareVersionHandlerPDC() Started");

            try
            {
                //Check the FirmwareVersion persisted node value
                IXmlNode firmwareVersionNode = _persistenceManager.GetFeaturePersistenceNode(printerName, "FirmwareVersion");
                // A first run always writes the value even when it matches, so the persisted node
                // gets filled even if it already equals the reported version.
                if (!_string.Equals(firmwareVersionNode.InnerText, ippBidiData.PrinterFirmwareVersion, System.StringComparison.CurrentCulture) || _persistenceManager.IsFirstRun(printerName))
                {
                    _log.I(() => "FirmwareVersion to be saved is " + ippBidiData.PrinterFirmwareVersion);
                    firmwareVersionNode.InnerText = ippBidiData.PrinterFirmwareVersion;
                    // Each changed value triggers its own Save of the whole store for this
                    // printer, so up to three saves can happen in one update.
                    _persistenceManager.Save(printerName, _persistenceManager[printerName]); // Persistence manager is a singleton class, so we persist a reference to the whole persistence store.
                }

                //Check the PrinterModel persisted node value
                IXmlNode printerModelNode = _persistenceManager.GetFeaturePersistenceNode(printerName, "PrinterModel");
                if (!_string.Equals(printerModelNode.InnerText, ippBidiData.PrinterModel, System.StringComparison.CurrentCulture) || _persistenceManager.IsFirstRun(printerName))
                {
                    _log.I(() => "Printer model to be saved is " + ippBidiData.PrinterModel);
                    printerModelNode.InnerText = ippBidiData.PrinterModel;
                    _persistenceManager.Save(printerName, _persistenceManager[printerName]); // Persistence manager is a singleton class, so we persist a reference to the whole persistence store.
                }

                //Check the PdfPasstroughCompatible persisted node value
                IXmlNode pdfPssthroughSupportedNode = _persistenceManager.GetFeaturePersistenceNode(printerName, "PdfPasstroughCompatible");
                // The flag is stored as the lowercase text "true" or "false", and the comparison
                // uses the same spelling, so a stored "True" would count as a change.
                if (!_string.Equals(pdfPssthroughSupportedNode.InnerText, ippBidiData.PdfPassthroughSupported ? "true" : "false", System.StringComparison.CurrentCulture) || _persistenceManager.IsFirstRun(printerName))
                {
                    _log.I(() => "PDF Passthrough compatibility to be saved is " + ippBidiData.PdfPassthroughSupported);
                    pdfPssthroughSupportedNode.InnerText = ippBidiData.PdfPassthroughSupported ? "true" : "false";
                    _persistenceManager.Save(printerName, _persistenceManager[printerName]); // Persistence manager is a singleton class, so we persist a reference to the whole persistence store.
                }

                _log.I(() => "FirmwareVersionHandlerPDC() Ended correctly");
            }
            catch (System.Exception e)
            {
                _log.E(() => e.Message, () => e);
            }

        }
    }
}
