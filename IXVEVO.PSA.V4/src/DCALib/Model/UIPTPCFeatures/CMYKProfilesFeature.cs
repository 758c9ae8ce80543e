/*
 * Removes the DocumentCMYKInks feature from a print capabilities document unless the calling
 * application supports PDF passthrough and the passthrough path was selected in the UI. The
 * capabilities wrapper is bound to the document first, so the feature lookup and removal both go
 * through it.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using Windows.Data.Xml.Dom;
using IXVEVO.PSA.PrintSchema;
using hppsns = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures
{
    public class CMYKProfilesFeature : IUIPTPCFeature
    {
        private readonly IXmlPrintCapabilitiesWrapper _xmlPrintCapabilitiesWrapper;
        private readonly ISettingsUISessionWrapper _settings;
        private readonly ICallingApplicationHelper _callingApplicationHelper;
        /// <summary>
        /// Read-only and set at construction, so the passthrough choice stays fixed for this
        /// instance's lifetime.
        /// </summary>
        private readonly bool _isPdfPasstroughPathSelectedInUI;

        public CMYKProfilesFeature(
            IXmlPrintCapabilitiesWrapper xmlPrintCapabilitiesWrapper,
            ISettingsUISessionWrapper settings,
            ICallingApplicationHelper callingApplicationHelper,
            bool isPdfPasstroughPathSelectedInUI)
        {
            _xmlPrintCapabilitiesWrapper = xmlPrintCapabilitiesWrapper;
            _settings = settings;
            _callingApplicationHelper = callingApplicationHelper;
            _isPdfPasstroughPathSelectedInUI = isPdfPasstroughPathSelectedInUI;
        }
        public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces,
                                         string ippPrefix, string hpPrefix)
        {
            // Binds the wrapper to pc before the lookup and removal below, which both go through
            // the wrapper.
            _xmlPrintCapabilitiesWrapper.Initialize(pc);

            var documentCMYKInks = hppsns.Ns0000.DocumentCMYKInks;

            // Without the feature there is nothing to remove, so the document is left unchanged.
            if (_xmlPrintCapabilitiesWrapper.GetFeature(documentCMYKInks) is null)
            {
                return;
            }

            // The feature is kept only when both checks hold; for example, a compatible
            // application with the passthrough path not selected still loses it.
            if (!_callingApplicationHelper.IsPDFPassPasstroughCompatible(_settings.SourceAppDisplayName, _settings.SourceAppVersion) || !_isPdfPasstroughPathSelectedInUI)
            {
                _xmlPrintCapabilitiesWrapper.RemoveFeature(documentCMYKInks);
            }
        }
    }
}
