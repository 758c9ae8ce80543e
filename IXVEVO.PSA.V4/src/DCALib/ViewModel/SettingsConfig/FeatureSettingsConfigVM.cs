namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using SettingsConfig.Interfaces;

    /// <summary>
    /// Represents the configuration settings for a simple UI feature mapped to a <see cref="IFeaturePartViewModel"/> object.
    /// This type extends the <see cref="BaseSettingsConfigVM"/> class by associating it with a specific feature part.
    /// It implements the <see cref="IFeatureSettingsConfigVM"/> interface.
    /// </summary>
    public class FeatureSettingsConfigVM : BaseSettingsConfigVM, IFeatureSettingsConfigVM
    {
        /// <summary>
        /// Gets the view model representing a feature part.
        /// </summary>
        public IFeaturePartViewModel Feature { get; }
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSettingsConfigVM"/> class with the specified feature part, default visibility, and default lock state.
        /// </summary>
        /// <param name="feature">The feature part to be associated with the <see cref="FeatureSettingsConfigVM"/> instance.Cannot be null.</param>
        /// <param name="isVisible">A value indicating whether the feature is initially visible. <see langword="true"/> to make the feature visible;
        /// otherwise, <see langword="false"/>.The default value is <see langword="true"/>.</param>
        /// <param name="isLocked">A boolean value indicating whether the feature is initially locked. <see langword="true"/> to set the feature as locked;
        /// otherwise, <see langword="false"/>.The default value is <see langword="false"/>.</param>

        public FeatureSettingsConfigVM(IFeaturePartViewModel feature, bool isVisible = true, bool isLocked = false) :
            base(isVisible, isLocked) 
        {
            // Feature is dereferenced below, so a null feature throws NullReferenceException here
            // rather than ArgumentNullException.
            Feature = feature; 
            // Both checkbox ids derive from the feature's AutomationID; for example "Duplex"
            // yields "Duplex_IsLocked" and "Duplex_IsVisible", so features must have distinct
            // AutomationIDs to keep the ids unique.
            IsLockedAutomationId = feature.AutomationID + "_IsLocked";
            IsVisibleAutomationId = feature.AutomationID + "_IsVisible";

        }
    }
}
