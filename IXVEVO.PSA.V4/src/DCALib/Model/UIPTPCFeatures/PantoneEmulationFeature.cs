/*
 * Removes the Pantone emulation feature from the print capabilities unless the calling application
 * passes the IsPDFPassPasstroughCompatible check and the PDF pass-through path is selected in the
 * UI. The print ticket and persistence document are not used.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures
{
    public class PantoneEmulationFeature : IUIPTPCFeature
    {
        private readonly IXmlPrintCapabilitiesWrapper _xmlPrintCapabilitiesWrapper;
        private readonly ISettingsUISessionWrapper _settings;
        private readonly ICallingApplicationHelper _callingApplicationHelper;
        /// <summary>
        /// Fixed when the object is built, so the UI selection is read once and not again on later
        /// UpdatePTPC calls.
        /// </summary>
        private readonly bool _isPdfPasstroughPathSelectedInUI;

        public PantoneEmulationFeature(IXmlPrintCapabilitiesWrapper xmlPrintCapabilitiesWrapper,
            ISettingsUISessionWrapper settings,
            ICallingApplicationHelper callingApplicationHelper,
            bool isPdfPasstroughPathSelectedInUI)
        {
            _xmlPrintCapabilitiesWrapper = xmlPrintCapabilitiesWrapper;
            _settings = settings;
            _callingApplicationHelper = callingApplicationHelper;
            _isPdfPasstroughPathSelectedInUI = isPdfPasstroughPathSelectedInUI;
        }

        public void UpdatePTPC(XmlDocument pt,
            XmlDocument pc,
            XmlDocument persistence,
            string printSchemaNameSpaces,
            string ippPrefix,
            string hpPrefix)
        {
            _xmlPrintCapabilitiesWrapper.Initialize(pc);
            
            var pageRGBColorAdjustment = PSNS.Ns0000.PagePantoneEmulation;
            
            // Nothing to do when the capabilities don't offer the feature.
            if (_xmlPrintCapabilitiesWrapper.GetFeature(pageRGBColorAdjustment) == null)
            {
                return;
            }
            
            // The feature stays only when both conditions hold; if either one fails, it is removed
            // from pc.
            if (!_callingApplicationHelper.IsPDFPassPasstroughCompatible(_settings.SourceAppDisplayName, _settings.SourceAppVersion) ||
                !_isPdfPasstroughPathSelectedInUI)
            {
                _xmlPrintCapabilitiesWrapper.RemoveFeature(pageRGBColorAdjustment);
            }
        }
    }
}
