/*
 * Interfaces for settings-configuration view models. Each base config has two settable flags,
 * visible and locked, and an automation ID for each. Component-based configs reach their component
 * view model through IComponentSettingsConfig, while the feature, preset and scaling configs carry
 * their own part. The job secure mode config repeats the visible and locked pair for four fields
 * and adds a read-only enabled flag for each. A second namespace declares a PDF passthrough
 * component and a combo component that also implements IAddOption.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Helpers;
using System.ComponentModel;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces
{
    /// <summary>
    /// Both flags are settable and changes are announced, so bindings can be two-way.
    /// </summary>
    public interface IBaseSettingsConfigVM : INotifyPropertyChanged
    {
        bool IsVisible { get; set; }
        string IsVisibleAutomationId { get; }
        bool IsLocked { get; set; }
        string IsLockedAutomationId { get; }
    }

    /// <summary>
    /// Read-only access to the component view model that a config describes.
    /// </summary>
    public interface IComponentSettingsConfig
    {
        IComponentViewModel ComponentVM { get; }
    }

    /// <summary>
    /// Settings of a component shown as a simple control, a group name, a drop-down or a numeric
    /// up-down; the template selectors tell them apart by these types.
    /// </summary>
    public interface ISimpleSettingsConfigVM : IBaseSettingsConfigVM, IComponentSettingsConfig
    {
    }

    /// <summary>
    /// Like the simple config, it adds no members; only the type itself differs.
    /// </summary>
    public interface IGroupNameSettingsConfigVM : IBaseSettingsConfigVM, IComponentSettingsConfig
    {
    }

    /// <summary>
    /// Adds no members; only the type sets it apart.
    /// </summary>
    public interface ISimpleComboSettingsConfigVM : IBaseSettingsConfigVM, IComponentSettingsConfig
    {
    }

    /// <summary>
    /// Adds no members; only the type sets it apart.
    /// </summary>
    public interface ISimpleNumericUpAndDownSettingsConfigVM : IBaseSettingsConfigVM, IComponentSettingsConfig
    {
    }

    /// <summary>
    /// Refers to a feature part view model instead of a component.
    /// </summary>
    public interface IFeatureSettingsConfigVM : IBaseSettingsConfigVM, INotifyPropertyChanged
    {
        IFeaturePartViewModel Feature { get; }
    }

    /// <summary>
    /// Holds the preset view model that the popup shows.
    /// </summary>
    public interface IPresetPopupSettingsConfigVM : IBaseSettingsConfigVM, INotifyPropertyChanged
    {
        IPresetViewModel PresetPopupVM { get; }
    }

    /// <summary>
    /// The scale part is typed only as IComponentSettingsConfig, so it has no visible or locked
    /// flags of its own, while the two feature parts do.
    /// </summary>
    public interface IScalingSettingsConfigVM : IBaseSettingsConfigVM, INotifyPropertyChanged, IComponentSettingsConfig
    {
        IComponentSettingsConfig PageScalingScalePartVM { get; }
        IFeatureSettingsConfigVM TargetMediaSizePartVM { get; }
        IFeatureSettingsConfigVM PageScalingPartVM { get; }
    }

    /// <summary>
    /// Does not derive from IBaseSettingsConfigVM; each field has its own visible and locked flags,
    /// their automation IDs and a read-only enabled flag.
    /// </summary>
    public interface IJobSecureModeConfigVM : INotifyPropertyChanged, IComponentSettingsConfig
    {
        // Pin
        bool PinIsVisible { get; set; }
        string PinIsVisibleAutomationId { get; }
        bool PinIsLocked { get; set; }
        string PinIsLockedAutomationId { get; }
        bool PinIsEnabled { get; }

        // UserName
        bool UserNameIsVisible { get; set; }
        string UserNameIsVisibleAutomationId { get; }
        bool UserNameIsLocked { get; set; }
        string UserNameIsLockedAutomationId { get; }
        bool UserNameIsEnabled { get; }

        // JobName
        bool JobNameIsVisible { get; set; }
        string JobNameIsVisibleAutomationId { get; }
        bool JobNameIsLocked { get; set; }
        string JobNameIsLockedAutomationId { get; }
        bool JobNameIsEnabled { get; }

        //Private/Secure Options(Wrapper visibile)
        bool PrivateSecureOptionsIsVisible { get; set; }
        string PrivateSecureOptionsIsVisibleAutomationId { get; }
        bool PrivateSecureOptionsIsLocked { get; set; }
        string PrivateSecureOptionsIsLockedAutomationId { get; }
        bool PrivateSecureOptionsIsEnabled { get; }
    }
}

namespace IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces
{
    /// <summary>
    /// The warning's visibility is settable, while both texts are read-only.
    /// </summary>
    public interface IActivatePdfPasstroughComponentVM : ISimpleSwitchComponentVM
    {
        string PdfPassthroughDisplayInfo { get; }
        string PdfPassthroughWarningMessage { get; }        
        bool PdfPassthroughWarningMessageVisible { get; set; }
    }

    /// <summary>
    /// IsDropdownOpen is settable, so the open state can be both read and set.
    /// </summary>
    public interface ISimpleComboItemAddableComponentVM : IAddOption, ISimpleComboComponentVM
    {
        bool IsDropdownOpen { get; set; }
    }
}
