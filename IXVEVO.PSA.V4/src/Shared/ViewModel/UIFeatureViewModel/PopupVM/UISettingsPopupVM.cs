/*
 * Backs a settings popup. The constructor copies persisted settings (unit, description display,
 * paper-family selection) and the current delete-from-job-storage toggle and margin keep-scale
 * state into its own properties and lists. Click_Save then writes them back to the settings model,
 * the paper-size component, the toggle feature and the margins component. Apart from
 * DeleteJobStorageToggleIsChecked, the popup's setters only store values, so Click_Save is the
 * step that pushes edits out.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UISettingsPopupVM : FeaturePopupViewModelBase, IUISettingsPopupVM
    {
        private bool _IsInch;
        private bool _IsMM;
        private bool _ShowDescription;
        private IOptionPartViewModel trueItem;
        private IOptionPartViewModel falseItem;
        /// <summary>
        /// Backing field for DeleteJobStorageToggleIsChecked; the constructor and Click_Save read
        /// and write it directly, bypassing the change notification.
        /// </summary>
        public bool _DeleteJobStorageToggleIsChecked;
        /// <summary>
        /// Stays null when the paper-size entry is not an IPaperSizeComponentVM, so FamiliesItems
        /// then returns null.
        /// </summary>
        private readonly List<IOptionSelectedPartViewModel> _Families;
        private IFeaturePartViewModel _jobStorage;

        private readonly ICompositionModel _compositionModel;
        private readonly ISettingsPopupModel _settingsPopupModel;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IPrintSchemaBooleanTrueValueDictionary _trueValueDict;
        private readonly IStringWrapper _string;
        private bool _IsConsentButtonClicked = false;
        /// <summary>
        /// Keys into the component view-model dictionary for the paper-size and margin-layout
        /// components.
        /// </summary>
        private readonly string _PaperSize = "PaperSizes";
        private readonly string _marginsLayout = "MarginLayout";

        public UISettingsPopupVM(ICompositionModel compositionModel, ISettingsPopupModel settingsPopupModel, IComponentViewModelDictionary componentViewModelDictionary,
            IGPDStringDictionary gpdStringDictionary, ILocalizationHelper localizationHelper, IStringWrapper s, IPSALogger log, IPrintSchemaBooleanTrueValueDictionary printSchemaBooleanTrueValueDictionary)
        {
            _compositionModel = compositionModel;
            _settingsPopupModel = settingsPopupModel;
            _componentViewModelDictionary = componentViewModelDictionary;
            _gpdStringDictionary = gpdStringDictionary;
            _trueValueDict = printSchemaBooleanTrueValueDictionary;
            _string = s;
            AutomationIDMM = CreateAutomationID(ViewModelType.Option, nameof(IsMM));
            AutomationIDInches = CreateAutomationID(ViewModelType.Option, "Inches");
            AutomationIDMMInchesLabel = CreateAutomationID(ViewModelType.Option, "MMInchesLabel");
            AutomationIDLFPFamilyFiltering = CreateAutomationID(ViewModelType.Option, "LFPFamilyFiltering");
            AutomationIDCheckBoxListView = CreateAutomationID(ViewModelType.Component, "CheckBoxListView");
            AutomationIDDeleteFromJS = CreateAutomationID(ViewModelType.Component, "DeleteFromJSLabel");
            AutomationIDKeepingScale = CreateAutomationID(ViewModelType.Component, "KeepScaleComponent");
            Title = PSNS.Ns0000.IDS_SETTINGS.LocalName;
            // IsInch starts as the inverse of the stored IsMM, and Click_Save persists only IsMM.
            IsMM = _settingsPopupModel.IsMM;
            IsInch = !IsMM;
            ShowDescription = _settingsPopupModel.ShowDescription;

            // Read through the indexer, so the paper-size key must exist or a KeyNotFoundException
            // is thrown.
            if (_componentViewModelDictionary.Dictionary[_PaperSize] is IPaperSizeComponentVM paperComp)
            {
                var persistencyFamilies = _settingsPopupModel.GetPaperFamilyPersistency();
                _Families = new();
                paperComp.Families.ForEach(opt =>
                {
                    // A persisted choice keyed by the family's automation ID overrides the
                    // family's current selection; a family selected in the component but stored as
                    // false starts unchecked here.
                    bool IsSelected = persistencyFamilies.ContainsKey(opt.AutomationID) ? persistencyFamilies[opt.AutomationID] : opt.IsSelected;
                    _Families.Add(new OptionSelectedPartViewModel(opt.Model, _gpdStringDictionary, localizationHelper, s, log)
                    {
                        IsEnabled = opt.IsEnabled,
                        IsSelected = IsSelected
                    });
                });
            }

            // Everything in this block, and later DeleteJobStorageTogglePart checks, depends on
            // the delete toggle feature being present.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Ns0000.UI_DeleteFromJobStorageToggle))
            {
                DeleteJobStorageTogglePart = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Ns0000.UI_DeleteFromJobStorageToggle];
                // The toggle counts as checked only when its selected item's name equals On.
                _DeleteJobStorageToggleIsChecked = DeleteJobStorageTogglePart?.SelectedItem.Name.Equals(PSNS.Ns0000.On) is true;
                // The private-secure job storage feature is read by indexer, so it must exist
                // whenever the toggle does.
                _jobStorage = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Ns0000.JobStoragePrivateSecure];

                // TrueItem is the first item named like the feature's true value and FalseItem the
                // first that is not; with items On and Off and On as the true value, they become
                // On and Off.
                TrueItem = DeleteJobStorageTogglePart?.Items.FirstOrDefault(x => x.Name.Equals(_trueValueDict.GetTrueValueName(DeleteJobStorageTogglePart.Name)));
                FalseItem = DeleteJobStorageTogglePart?.Items.FirstOrDefault(x => !x.Name.Equals(_trueValueDict.GetTrueValueName(DeleteJobStorageTogglePart.Name)));
            }

            if (_componentViewModelDictionary.Dictionary.ContainsKey(_marginsLayout))
            {
                var marginsComp = _componentViewModelDictionary.Dictionary[_marginsLayout] as IImageRadioComponentVM;
                // Keep-scale is offered only when the margin layout contains a BorderlessManual
                // option, compared by local name under the current culture.
                KeepingScaleVisible = marginsComp.Part.Items.Any(opt => _string.Equals(opt.Name.LocalName,
                    PSNS.Ns0000.BorderlessManual.LocalName, System.StringComparison.CurrentCulture));
                KeepingScaleChecked = marginsComp.IsKeepScaleSelected;
            }
        }
        public string AutomationIDMM { get; set; }
        public string AutomationIDInches { get; set; }
        public string AutomationIDMMInchesLabel { get; set; }
        public string AutomationIDLFPFamilyFiltering { get; set; }
        public string AutomationIDCheckBoxListView { get; set; }
        public string AutomationIDDeleteFromJS { get; set; }

        public bool IsInch
        {
            get { return _IsInch; }
            set { _IsInch = value; }
        }
        public bool IsMM
        {
            get { return _IsMM; }
            set { _IsMM = value; }
        }
        public string AutomationIDKeepingScale { get; set; }
        public bool KeepingScaleChecked { get; set; }
        public bool KeepingScaleVisible { get; set; }
        public bool ShowDescription
        {
            get { return _ShowDescription; }
            set { _ShowDescription = value; }
        }
        /// <summary>
        /// Exposes the same list instance, so selection edits made through it are what Click_Save
        /// sends to the component and persistence.
        /// </summary>
        public IList<IOptionSelectedPartViewModel> FamiliesItems
        {
            get { return _Families; }
        }

        /// <summary>
        /// Hides the base SelectedItem with new, so callers holding the base type read the base
        /// member instead.
        /// </summary>
        public new IOptionPartViewModel SelectedItem { get; set; }

        public IFeaturePartViewModel DeleteJobStorageTogglePart { get; }

        /// <summary>
        /// The only settable property in this class that raises a change notification.
        /// </summary>
        public bool DeleteJobStorageToggleIsChecked
        {
            get
            { return _DeleteJobStorageToggleIsChecked; }
            set
            {
                _DeleteJobStorageToggleIsChecked = value;
                OnPropertyChanged(nameof(DeleteJobStorageToggleIsChecked));
            }
        }

        public bool DeleteJobStorageToggleVisibility
        {
            get
            {
                // _jobStorage is assigned whenever DeleteJobStorageTogglePart is, and the
                // short-circuit keeps it from being read when the toggle is absent.
                return DeleteJobStorageTogglePart is not null &&
                                _jobStorage.Items.Any(x => x.Name.Equals(PSNS.Ns0000.JobStoragePrivateSecureIpp));
            }
        }

        public IOptionPartViewModel TrueItem { get => trueItem; set => trueItem = value; }
        public IOptionPartViewModel FalseItem { get => falseItem; set => falseItem = value; }

        /// <summary>
        /// Saves the unit and description settings first, then pushes family selection, the toggle
        /// item and keep-scale state out to their owners.
        /// </summary>
        public void Click_Save()
        {
            _settingsPopupModel.IsMM = IsMM;
            _settingsPopupModel.ShowDescription = ShowDescription;
            // Same indexer precondition on the paper-size key as in the constructor.
            if (_componentViewModelDictionary.Dictionary[_PaperSize] is IPaperSizeComponentVM paperComp)
            {
                paperComp.RefreshFamilies(_Families);
                // The custom-size button is enabled only if a family named IDS_CUSTOM exists and
                // is selected; when no such family exists, the result is false.
                paperComp.AddCustomButtonEnabled = _Families.FirstOrDefault(f =>
                    _string.Equals(f.Name.LocalName, PSNS.Ns0000.IDS_CUSTOM.LocalName,
                    System.StringComparison.CurrentCulture))?.IsSelected is true;
                _settingsPopupModel.SetPaperFamilyPersistency(_Families);
            }

            if (DeleteJobStorageTogglePart is not null)
            {
                // Maps the checkbox back to the matching item; if no item matched in the
                // constructor, the null TrueItem or FalseItem is assigned as is.
                DeleteJobStorageTogglePart.SelectedItem = _DeleteJobStorageToggleIsChecked ? TrueItem : FalseItem;
            }

            // Keep-scale is written back only when the option was offered, and the key is checked
            // again before the cast.
            if (KeepingScaleVisible && _componentViewModelDictionary.Dictionary.ContainsKey(_marginsLayout))
            {
                (_componentViewModelDictionary.Dictionary[_marginsLayout] as IImageRadioComponentVM).IsKeepScaleSelected = KeepingScaleChecked;
            }
        }
    }
}
