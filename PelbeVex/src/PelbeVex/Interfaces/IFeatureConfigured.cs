/*
 * Pairs a feature name and an option name with a ConfigurationKind.
 */
using PelbeVex.Interfaces;

namespace PelbeVex.Interfaces
{
    public interface IFeatureConfigured
    {
        string FeatureName { get; }

        ConfigurationKind Configuration { get; }

        string OptionName { get; }
    }
}
