/*
 * Contract for the preset picker. It holds an observable list of preset models with a selected
 * item, reset and save-as commands with settable enabled flags, and a popup view model. Initialize
 * takes printer extension event args. ToggleButtons, ApplyPreset and SaveSelectedPreset take no
 * arguments, so they work from state the implementation holds.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IPresetViewModel : IViewModelBase
    {
        string ComboAutomationID { get; }
        string ResetAutomationID { get; }
        string SaveAutomationID { get; }

        bool IsVisible { get; set; }
        string DisplayName { get; }

        ObservableCollection<IPresetModel> PresetsVM { get; }

        ICommand ResetButtonClicked { get; set; }

        ICommand SaveAsButtonClicked { get; set; }

        bool SaveAsButtonIsEnabled { get; set; }
        bool ResetButtonIsEnabled { get; set; }

        IPresetModel SelectedItem { get; set; }

        IUIPresetPopupVM PopupVM { get; set; }

        void Initialize(IPrinterExtensionEventArgsBase args);
        void UnInitialize();

        void ToggleButtons();
        void ApplyPreset();
        /// <summary>
        /// CustomPresetNameIndex returns a string, not a number. IsCustomName tests a given name
        /// and returns a bool.
        /// </summary>
        string CustomPresetNameIndex();
        bool IsCustomName(string name);
        void SetInitialButtonState(ISummaryViewModel summaryVM);
        void SaveSelectedPreset();
    }
}
