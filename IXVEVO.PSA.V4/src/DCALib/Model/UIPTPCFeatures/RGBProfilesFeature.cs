/*
 * Trims the DocumentRGBColor feature in the print capabilities down to its "None" and "sRGB"
 * options unless the calling application passes the IsPDFPassPasstroughCompatible check and the
 * PDF pass-through path is selected in the UI. Only pc is read or changed.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures
{
    public class RGBProfilesFeature : IUIPTPCFeature
    {
        private readonly IXmlPrintCapabilitiesWrapper _xmlPrintCapabilitiesWrapper;
        private readonly ISettingsUISessionWrapper _settings;
        private readonly ICallingApplicationHelper _callingApplicationHelper;
        /// <summary>
        /// Set once in the constructor, so the UI choice seen by UpdatePTPC is the one present when
        /// this object was created.
        /// </summary>
        private readonly bool _isPdfPasstroughPathSelectedInUI;

        public RGBProfilesFeature(IXmlPrintCapabilitiesWrapper xmlPrintCapabilitiesWrapper,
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

            var pageRGBColorAdjustment = PSNS.Ns0000.DocumentRGBColor;
            var featureRgb = _xmlPrintCapabilitiesWrapper.GetFeature(pageRGBColorAdjustment);

            // No DocumentRGBColor feature in the capabilities means nothing to trim.
            if (featureRgb == null)
            {
                return;
            }
            
            // Trimming happens when either condition fails; only when both hold are all profile
            // options kept.
            if (!_callingApplicationHelper.IsPDFPassPasstroughCompatible(_settings.SourceAppDisplayName, _settings.SourceAppVersion) ||
                !_isPdfPasstroughPathSelectedInUI)
            {
                featureRgb.RemoveAllExceptNoneAndSRGB();
            }
        }
    }

    public static class RGBProfilesFeatureExtensions
    {
        /// <summary>
        /// The feature itself stays, even when it ends up with only "None" and "sRGB", or with no
        /// options at all when neither is present.
        /// </summary>
        public static void RemoveAllExceptNoneAndSRGB(this IXmlCapabilitiesPickOnePrintFeature feature)
        {
            // Names are compared exactly and case-sensitively, and are copied into a list first so
            // that removing options doesn't change the sequence being enumerated.
            feature.Options.Where(option => option.Name.LocalName != "None" && option.Name.LocalName != "sRGB")
                .Select(option => option.Name)
                .ToList()
                .ForEach(feature.RemoveOption);
        }
    }
}
