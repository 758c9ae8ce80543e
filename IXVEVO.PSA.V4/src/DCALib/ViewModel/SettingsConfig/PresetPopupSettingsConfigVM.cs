namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using SettingsConfig.Interfaces;

    /// <summary>
    /// Represents the configuration settings for a preset popup UI component, extending basic editing functionality.
    /// Implements the <see cref="IPresetPopupSettingsConfigVM"/> interface, providing additional control over popup behavior and automation.
    /// </summary>
    public class PresetPopupSettingsConfigVM : BaseSettingsConfigVM, IPresetPopupSettingsConfigVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PresetPopupSettingsConfigVM"/> class and sets default values for visibility, lock state, and popup view model.
        /// </summary>
        public PresetPopupSettingsConfigVM(IPresetViewModel presetPopupVM) :
            base(isVisible:true, isLocked:false)
        {
            // Only stored here; visibility and lock state stay at the base defaults of visible and
            // unlocked.
            PresetPopupVM = presetPopupVM;
        }

        /// <summary>
        /// Holds the Preset View Model
        /// </summary>
        public IPresetViewModel PresetPopupVM { get; }

    }
}
