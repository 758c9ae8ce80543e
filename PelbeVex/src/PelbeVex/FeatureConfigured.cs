/*
 * Holds one read-only feature setting: a feature name, its configuration kind and an option name;
 * DriverConfig turns each Disable entry into a FeatureName-to-OptionName pair in
 * FeaturesToDisable.
 */
using PelbeVex.Interfaces;

namespace PelbeVex
{
    public class FeatureConfigured : IFeatureConfigured
    {
        public string FeatureName { get;  private set; }
        public ConfigurationKind Configuration { get;  private set; }
        public string OptionName { get; private set; }

        public FeatureConfigured(
            string featureName,
            ConfigurationKind configuration,
            string optionName
            )
        {
            this.FeatureName = featureName;
            this.Configuration = configuration;
            this.OptionName = optionName;
        }
    }
}
