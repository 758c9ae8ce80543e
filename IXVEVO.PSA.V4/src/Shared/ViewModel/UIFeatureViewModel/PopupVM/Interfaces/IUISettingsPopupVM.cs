using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for settings popup view model.
    /// </summary>
    public interface IUISettingsPopupVM : IFeaturePopupViewModelBase
    {
        /// <summary>
        /// Automation ID of MM radio button in Settings UI.
        /// </summary>
        string AutomationIDMM { get; set; }

        /// <summary>
        /// Automation ID of Inches radio button in Settings UI.
        /// </summary>
        string AutomationIDInches { get; set; }

        /// <summary>
        /// Automation ID of MM / Inches label in Settings UI.
        /// </summary>
        string AutomationIDMMInchesLabel { get; set; }

        /// <summary>
        /// Automation ID of LFP Family Checkbox in Settings UI.
        /// </summary>
        string AutomationIDLFPFamilyFiltering { get; set; }

        /// <summary>
        /// Automation ID of CheckboxListView in Settings UI.
        /// </summary>
        string AutomationIDCheckBoxListView { get; set; }

        /// <summary>
        /// Automation ID of Keeping Scale Checkbox in Settings UI.
        /// </summary>
        string AutomationIDKeepingScale { get; set; }

        /// <summary>
        /// Stores the state of Keeping Scale checkbox IsChecked value.
        /// </summary>
        bool KeepingScaleChecked { get; set; }

        /// <summary>
        /// Flag to determine visibilty of Keeping Scale checkbox
        /// </summary>
        bool KeepingScaleVisible { get; set; }

        /// <summary>
        /// True if the units displayed are in Inches
        /// </summary>
        bool IsInch { get; set; }


        /// <summary>
        /// True if the units displayed are in MM
        /// </summary>
        bool IsMM { get; set; }
        /// <summary>
        /// Whether show description info.
        /// </summary>
        bool ShowDescription { get; set; }

        /// <summary>
        /// Attribute View model for family list
        /// </summary>
        IList<IOptionSelectedPartViewModel> FamiliesItems { get; }

        /// <summary>
        /// Get or set the selected item
        /// </summary>
        IOptionPartViewModel SelectedItem { get; set; }
    }
}
