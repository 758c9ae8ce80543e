using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Contract for the popup that saves the current settings as a named preset and lists the
    /// presets that already exist.
    /// </summary>
    public interface IUIPresetPopupVM : IFeaturePopupViewModelBase
    {
        /// <summary>
        /// The error message to be displayed when preset is not created.
        /// </summary>
        string PresetCreateErrorMessage { get; set; }

        /// <summary>
        /// The name of the preset to be selected by the user.
        /// </summary>
        string PresetName { get; set; } 

        /// <summary>
        /// Automation IDs let UI tests find each preset control; the implementation supplies them,
        /// so the view only reads them.
        /// </summary>
        string IdsPresetNameAutomationId { get; }

        /// <summary>
        /// Automation ID of the preset name field.
        /// </summary>
        string PresetNameAutomationId { get; }

        /// <summary>
        /// Automation ID of the custom preset name text box.
        /// </summary>
        string CustomPresetNameNameAutomationId { get; }

        /// <summary>
        /// Automation ID of the text that shows the preset error message.
        /// </summary>
        string PresetErrorMessageAutomationId { get; }

        /// <summary>
        /// Automation ID of the label for the preset options.
        /// </summary>
        string IdsPresetOptionsAutomationId { get; }

        /// <summary>
        /// Automation ID of the preset options control.
        /// </summary>
        string PresetOptionsAutomationId { get; }


        /// <summary>
        /// The XElement for the new saved preset if there is error, null otherwise.
        /// </summary>
        XElement NewPresetXElement { get; set; }

        /// <summary>
        /// The value of the custom preset name to be set by the user.
        /// </summary>
        string CustomPresetName { get; set; }

        /// <summary>
        /// The main error message to be displayed at the bottom of Preset UI, for example, Preset is not saved.
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// Available presets with previewimage path
        /// </summary>
        ObservableCollection<IPresetModel> PresetsVM { get; set; }

        /// <summary>
        /// The tag to save in INI file.
        /// </summary>
        string Tag { get; set; }

        /// <summary>
        ///  MaxLength for "Preset Name:" textbox
        /// </summary>
        int MaxLength_NameTextBox { get; }

        /// <summary>
        /// Details of the selected preset for summary in bulb.
        /// </summary>
        ObservableCollection<ISummaryItem> PresetSummaryList { get; }

        /// <summary>
        /// Update preset data.
        /// </summary>
        void UpdatePopupVMFields(ObservableCollection<IPresetModel> presetVMs, IPresetModel defaultPreset, IPresetModel currentPreset);

        /// <summary>
        /// Init save as option list.
        /// </summary>
        /// <param name="defaultPreset">Default preset to compare whether to add as save as list.</param>
        void InitSaveAsList(IPresetModel defaultPreset);
    }
}
