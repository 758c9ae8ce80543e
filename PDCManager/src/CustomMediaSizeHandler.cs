using System;
using System.Linq;
using PDCManager.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces; 
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
using RalbeTia;
using PelbeVex.Interfaces;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;
using PelbeVex.Helpers.Xml.Interfaces;
using BIDIManager.Templates;

namespace PDCManager
{
    /// <summary>
    /// Class CustomMediaSizeHandler to handle custom media size nodes.
    /// </summary>
    /// <seealso cref="IPDCFeatureHandler" />
    public class CustomMediaSizeHandler : IPDCFeatureHandler
    {
        /// <summary>
        /// The log
        /// </summary>
        private readonly IPSALogger _log;

        /// <summary>
        /// The object common util
        /// </summary>
        private readonly ICommonUtil _objCommonUtil;

        /// <summary>
        /// The PDC wrapper
        /// </summary>
        private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;
        /// <summary>
        /// Device property bag wrapper; parsed per call in Update before its size limits are read.
        /// </summary>
        private readonly IXmlDevicePropertyBagWrapper _dpbWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMediaSizeHandler" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="commonUtil">The common util.</param>
        /// <param name="xmlPrintDeviceCapabilities">The XML print device capabilities.</param>
        /// <param name="xmlDevicePropertyBagWrapper">The XML dpb wrapper.</param>
        public CustomMediaSizeHandler(
            IPSALogger logger, 
            ICommonUtil commonUtil, 
            IXmlPrintDeviceCapabilitiesWrapper xmlPrintDeviceCapabilities,
            IXmlDevicePropertyBagWrapper xmlDevicePropertyBagWrapper)
        {
            _log = logger;
            _objCommonUtil = commonUtil;
            _pdcWrapper = xmlPrintDeviceCapabilities;
            _dpbWrapper = xmlDevicePropertyBagWrapper;
        }

        /// <summary>
        /// Updates the specified XML document.
        /// Adds a custom media size option and its parameter definitions, taken from the DPB limits, to the PDC.
        /// </summary>
        /// <param name="pdc">The PDC.</param>
        /// <param name="ippBidiData">The IPP bidi data.</param>
        /// <param name="printerName">Name of the printer.</param>
        /// <param name="strDefaultPdl">The default PDL.</param>
        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                _log.I(() => "AddCustomPDC() Started");

                _pdcWrapper.Initialize(pdc);
                var pageSizeNode = _pdcWrapper.GetFeatureNode(Psk.PageMediaSize, createNewIfNotFound: true);

                // Guard against adding a second custom option; running Update twice on the same
                // PDC leaves it unchanged.
                if (this.CheckCustomMediaSizeNodePresent(pageSizeNode))
                {
                    _log.W("Custom media size already present in PDC");
                    _log.I(() => "AddCustomPDC() End");
                    
                    return;
                }

                // The DPB is loaded only when the custom option is missing, so a present option
                // skips file access entirely.
                var strDpbContents = _objCommonUtil.LoadDevicePropertyBag(printerName);
                _dpbWrapper.Parse(strDpbContents);
                this.CreateCustomMediaSizeNode(_dpbWrapper, _pdcWrapper, pageSizeNode);
            }
            catch (Exception ex)
            {
                _log.E(() => ex.Message, () => ex);
            }

            _log.I(() => "AddCustomPDC() End");
        }

        /// <summary>
        /// Checks the custom media size node present.
        /// </summary>
        /// <param name="pageMediaSize">Size of the page media.</param>
        /// <returns><c>true</c> if a custom media size option exists, <c>false</c> otherwise.</returns>
        private bool CheckCustomMediaSizeNodePresent(IXmlPdcFeatureNode pageMediaSize)
        {
            return pageMediaSize.Options.Any(option => option.Name.Equals(Psk.CustomMediaSize));
        }

        /// <summary>
        /// Creates the custom media size node.
        /// </summary>
        /// <param name="dpbWrapper">The DPB wrapper.</param>
        /// <param name="ownerDoc">The owner document.</param>
        /// <param name="featureNode">The feature node.</param>
        private void CreateCustomMediaSizeNode(
            IXmlDevicePropertyBagWrapper dpbWrapper,
            IXmlPrintDeviceCapabilitiesWrapper ownerDoc,
            IXmlPdcFeatureNode featureNode)
        {
            // The parameter definitions must exist for the ParameterRef values in
            // InsertMediaSizeNodes to resolve, so they come first: limits that fail to parse leave
            // the PDC without a custom option.
            AddCustomMediaSizeParameters(ownerDoc, dpbWrapper);

            // Added with isDefault false so the custom size never competes with the region default
            // chosen elsewhere.
            var newOptNode = featureNode.AddOption(Psk.CustomMediaSize, isDefault: false);

            // Zero margins mean the whole custom sheet is imageable.
            InsertImageableMargins(newOptNode);
            InsertMediaSizeNodes(newOptNode);
        }

        /// <summary>
        /// Adds the custom media size parameters. Height and Width parameter def.
        /// </summary>
        /// <param name="ownerDoc">The owner document.</param>
        /// <param name="dpbWrapper">The DPB wrapper.</param>
        private void AddCustomMediaSizeParameters(IXmlPrintDeviceCapabilitiesWrapper ownerDoc, IXmlDevicePropertyBagWrapper dpbWrapper)
        {
            // Limits are in microns; the keys must exist in the DPB or int.Parse throws on null.
            var maxWidth = dpbWrapper.GetFeatureValue("MaxPrinterWidthInMicrons");
            var minWidth = dpbWrapper.GetFeatureValue("MinPrinterWidthInMicrons");
            var maxHeight = dpbWrapper.GetFeatureValue("MaxPrinterHeightInMicrons");
            var minHeight = dpbWrapper.GetFeatureValue("MinPrinterHeightInMicrons");

            // int.Parse uses the current culture and throws on empty, non-numeric or out-of-range
            // text, which aborts the whole update.
            this.CreateCustomMediaSizeParameterDef(ownerDoc, Psk.PageMediaSizeMediaSizeHeight, int.Parse(minHeight), int.Parse(maxHeight));
            this.CreateCustomMediaSizeParameterDef(ownerDoc, Psk.PageMediaSizeMediaSizeWidth, int.Parse(minWidth), int.Parse(maxWidth));
        }

        /// <summary>
        /// Creates the custom media size parameter definition.
        /// </summary>
        /// <param name="ownerDoc">The owner document.</param>
        /// <param name="paramDefName">Name of the parameter definition.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <returns>IXmlPdcParamDefNode.</returns>
        private IXmlPdcParamDefNode CreateCustomMediaSizeParameterDef(
            IXmlPrintDeviceCapabilitiesWrapper ownerDoc,
            XName paramDefName,
            int minValue,
            int maxValue)
        {
            var width = ownerDoc.AddParamDefNode(paramDefName);

            // Min and max are written as given; no check enforces min not greater than max.
            width.AddProperty(Psf.MaxValue, maxValue.ToString(), "xsd:integer");
            width.AddProperty(Psf.MinValue, minValue.ToString(), "xsd:integer");
            width.AddProperty(Psf.DataType, "xsd:integer", "xsd:QName");
            width.AddProperty(Psf.UnitType, "microns", "xsd:string");
            // A multiple of 1 allows any whole micron value in range, for example 210000 for 210
            // mm.
            width.AddProperty(Psf.Multiple, "1", "xsd:integer");
            // The minimum doubles as the default, so an unset custom size starts at the smallest
            // allowed size.
            width.AddProperty(Psf.DefaultValue, minValue.ToString(), "xsd:integer");
            // Conditional: the value is only needed when the custom size option is selected.
            width.AddProperty(Psf.Mandatory, "psk:Conditional", "xsd:QName");
            
            return width;
        }

        /// <summary>
        /// Inserts the media size nodes.
        /// </summary>
        /// <param name="newOptNode">The new opt node.</param>
        private void InsertMediaSizeNodes(IXmlPdcOptionNode newOptNode)
        {
            // These names must match the param defs created in AddCustomMediaSizeParameters.
            newOptNode.AddScoredProperty(Psk.MediaSizeWidth, "psk:PageMediaSizeMediaSizeWidth", "psf:ParameterRef");
            newOptNode.AddScoredProperty(Psk.MediaSizeHeight, "psk:PageMediaSizeMediaSizeHeight", "psf:ParameterRef");
        }

        /// <summary>
        /// Inserts the imageable margins.
        /// </summary>
        /// <param name="newOptNode">The new opt node.</param>
        private void InsertImageableMargins(IXmlPdcOptionNode newOptNode)
        {
            newOptNode.AddProperty(Psk12.LeftImageableMargin, "0", "xsd:integer");
            newOptNode.AddProperty(Psk12.RightImageableMargin, "0", "xsd:integer");
            newOptNode.AddProperty(Psk12.TopImageableMargin, "0", "xsd:integer");
            newOptNode.AddProperty(Psk12.BottomImageableMargin, "0", "xsd:integer");
        }
    }
}
