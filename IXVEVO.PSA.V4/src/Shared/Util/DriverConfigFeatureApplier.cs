using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using RalbeTia;
using PelbeVex.Constants;
using PelbeVex;
using System;
using System.Linq;
using System.Reflection.Emit;
using Windows.Data.Json;
using Windows.Media.Capture;
using Windows.UI.Popups;

namespace IXVEVO.PSA.V4.Shared.Util
{
    /// <summary>
    /// This class enables the feature's option whose configuration has been specified as 'Enforce' in the 'FeatureConfigurations' section of the config.xml file
    /// </summary>
    public class DriverConfigFeatureApplier : IDriverConfigFeatureApplier
    {
        private readonly IXmlPrintCapabilitiesWrapper _xmlPrintCapabilitiesWrapper;
        private readonly IXmlPrintTicketWrapper _xmlPrintTicketWrapper;
        private readonly IDriverConfig _driverConfig;
        private readonly IPSALogger _log;

        /// <summary>
        /// Constructs a new updater.
        /// </summary>
        /// <param name="xmlPrintCapabilitiesWrapper"></param>
        /// <param name="xmlPrintTicketWrapper"></param>
        /// <param name="driverConfig"></param>
        /// <param name="log"></param>
        public DriverConfigFeatureApplier(IXmlPrintCapabilitiesWrapper xmlPrintCapabilitiesWrapper, IXmlPrintTicketWrapper xmlPrintTicketWrapper, IDriverConfig driverConfig, IPSALogger log)
        {
            _xmlPrintCapabilitiesWrapper = xmlPrintCapabilitiesWrapper;
            _xmlPrintTicketWrapper = xmlPrintTicketWrapper;
            _driverConfig = driverConfig;
            _log = log;
        }
        /// <summary>
        /// Restricts the pdc to the configured option for features with configuration kind ConfigurationKind.Enforce,
        /// and sets the configured option in the pt for every configured feature
        /// </summary>
        /// <param name="ptDoc">PT Xml Document</param>
        /// <param name="pcDoc">PDC Xml Document</param>
        public void DisableConfigFeatures(Windows.Data.Xml.Dom.XmlDocument ptDoc, Windows.Data.Xml.Dom.XmlDocument pcDoc)
        {
            // No DriverConfig features configured; nothing to do.
            if (_driverConfig.FeatureConfigurations.Count == 0)
            {
                return;
            }
            // Both wrappers are bound to these documents before the loop, so every later get or
            // set on them works on pcDoc and ptDoc in place.
            _xmlPrintCapabilitiesWrapper.Initialize(pcDoc);
            _xmlPrintTicketWrapper.Initialize(ptDoc);

            foreach (IFeatureConfigured featureConfig in _driverConfig.FeatureConfigurations)
            {
                IXmlCapabilitiesPickOnePrintFeature? featurePdc = _xmlPrintCapabilitiesWrapper.GetFeature(featureConfig.FeatureName);

                // A configured feature the PDC lacks is only logged, so one wrong name in
                // config.xml does not stop the rest from being applied.
                if (featurePdc == null)
                {
                    _log.W($"Feature '{featureConfig.FeatureName}' selected in config.xml not found in PDC. Skipping this feature.");
                    continue;
                }

                // Match is case-insensitive on the local name only, so the option's namespace
                // prefix is ignored. The first match wins when several options share a name.
                var optionPdc = featurePdc?.Options.FirstOrDefault(o => o.Name.LocalName.ToUpper().Equals(featureConfig.OptionName.ToUpper(), StringComparison.CurrentCultureIgnoreCase));

                if (optionPdc == null)
                {
                    _log.I($"Feature '{featureConfig.FeatureName}' with option '{featureConfig.OptionName}' selected in config.xml not found in PDC.");
                    string? currentOption = _xmlPrintTicketWrapper.GetFeatureOption(featurePdc.Name);
                    // check PT if option is available with different name
                    if (currentOption != null && optionPdc == null)
                    {
                        // Fallback: take the first PDC option whose local name appears inside the
                        // option currently selected in the PT. A short name can match inside a
                        // longer one, so option order decides the result.
                        optionPdc = featurePdc?.Options.FirstOrDefault(x => currentOption.Contains(x.Name.LocalName, StringComparison.CurrentCultureIgnoreCase));
                    }
                }

                if (optionPdc == null)
                {
                    _log.W($"Feature '{featureConfig.FeatureName}' with option '{featureConfig.OptionName}' selected in config.xml not found in PT either. Skipping this feature.");
                    continue;
                }

                // Enable the option in PDC if configuration is 'Enforce'.
                if (featureConfig.Configuration == ConfigurationKind.Enforce)
                {
                    // Only Enforce narrows the PDC to this one option, so the user cannot choose
                    // another.
                    featurePdc.SetSingleOption(optionPdc);
                }

                // Set the feature option in PT irrespective of config file.

                _xmlPrintTicketWrapper.SetFeatureOption(featurePdc.Name, optionPdc.Name);

            }
        }
    }
}
