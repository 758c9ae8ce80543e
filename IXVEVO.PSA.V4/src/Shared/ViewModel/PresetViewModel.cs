/*
 * Lets the user pick, restore, save and delete print presets by pushing preset values into the
 * feature and parameter part view models held by the composition model. Initialize must run before
 * anything else is used: it finds the scaling component, wires the popups and buttons, restores
 * the persisted selection for the print queue, applies the default preset and then the ticket
 * values, and records each part's initial value. After that, choosing a preset applies the default
 * preset first and then the chosen one. ToggleButtons and SetInitialButtonState compare the
 * current part selections with the selected preset to enable Reset and Save As. SaveSelectedPreset
 * writes the selected display name back to the queue's persistence document, where
 * RecoverPersistedSelectedItem reads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;
using Windows.Globalization;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IModelBase = IXVEVO.PSA.PrintSchema.Interfaces.IModelBase;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public class PresetViewModel : ViewModelBase, IPresetViewModel
    {
        /// <summary>
        /// IsLfpCustomSquare compares the preset's PageScalingTargetMediaSizeName parameter with
        /// this text to choose between CustomSquare and fit-to-imageable-size scaling.
        /// </summary>
        private readonly string _LfpCustomTargetMediaSizeName = "Custom";
        /// <summary>
        /// Set from the preset manager's DefaultPresetCopy in Initialize. ApplyDefaultPreset
        /// applies it before every preset, so features a preset omits fall back to default values.
        /// It is also passed to the save-as popup and used when no persisted selection matches.
        /// </summary>
        private IPresetModel _DefaultPreset;
        /// <summary>
        /// Stays null when no "ScalingAndResize" component of this type exists, and
        /// SetValuesToPartVM then skips all scaling handling.
        /// </summary>
        private IScalingComponentVM _ScalingComponentVM;
        /// <summary>
        /// Set only at the end of the default and ticket steps in ApplyInitialPreset. Until then
        /// ApplyCurrentPreset does nothing, so the selected preset cannot override ticket values
        /// during start-up.
        /// </summary>
        private bool _IsInitialPresetApplied;
        private readonly IPSALogger _log;
        private IUIMessagePopupVM _DeleteMessagePopupVM;

        private IUIPresetPopupVM _PopupVM;

        private ICommand _ResetButtonClicked;

        private ICommand _SaveAsButtonClicked;

        private bool _SaveAsButtonIsEnabled;

        private bool _ResetButtonIsEnabled;

        /// <summary>
        /// Starts true, and is false only while the JobPreview feature has "PreviewEnabled"
        /// selected.
        /// </summary>
        private bool _isVisible = true;
        /// <summary>
        /// RecoverPersistedSelectedItem assigns this field directly, so restoring the selection
        /// neither applies the preset nor touches the buttons, as the SelectedItem setter would.
        /// </summary>
        private IPresetModel _SelectedItem;
        private IUIMessagePopupVM _RevertPopupVM;
        private readonly IPopupCommandConfigurator _popupMessageConfigurator;
        /// <summary>
        /// Built in Initialize by joining two localized parts with no separator. The Reset button
        /// shows it in the restore popup.
        /// </summary>
        private string _PresetRevertMsg;
        private readonly string _ComboAutomationID;
        private readonly string _ResetAutomationID;
        private readonly string _SaveAutomationID;

        public string ComboAutomationID => _ComboAutomationID;

        public string ResetAutomationID => _ResetAutomationID;

        public string SaveAutomationID => _SaveAutomationID;

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Change notification is raised only when the value actually changes.
                if (value == _isVisible)
                    return;
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public string DisplayName
        {
            // Looked up in the string dictionary on every read, so strings added later are picked
            // up.
            get { return _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_PRESET.LocalName); }
        }

        /// <summary>
        /// Exposes the preset manager's collection itself, so presets added by CreatePreset or
        /// removed by DeletePreset appear here without a copy.
        /// </summary>
        public ObservableCollection<IPresetModel> PresetsVM => _presetManager.Presets;

        public ICommand ResetButtonClicked
        {
            set => _ResetButtonClicked = value;
            get => _ResetButtonClicked;
        }

        public ICommand SaveAsButtonClicked
        {
            set => _SaveAsButtonClicked = value;
            get => _SaveAsButtonClicked;
        }

        public bool SaveAsButtonIsEnabled
        {
            // Raises change notification on every set, even when the value is unchanged.
            set
            {
                _SaveAsButtonIsEnabled = value;
                OnPropertyChanged("SaveAsButtonIsEnabled");
            }
            get { return _SaveAsButtonIsEnabled; }
        }

        public bool ResetButtonIsEnabled
        {
            // Raises change notification on every set, like SaveAsButtonIsEnabled.
            set
            {
                _ResetButtonIsEnabled = value;
                OnPropertyChanged("ResetButtonIsEnabled");
            }
            get { return _ResetButtonIsEnabled; }
        }

        public IPresetModel SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                // A null value, or a missing default copy, leaves the selection unchanged and
                // applies nothing. Both buttons are still disabled and the notification is still
                // raised.
                if (value != null && _presetManager.DefaultPresetCopy != null)
                {
                    // A preset whose display name matches the default copy's (culture-sensitive)
                    // is replaced by the default copy instance. Later reference checks, such as
                    // the one in DeleteCustomPreset, then compare against one object.
                    if (_string.Equals(value.DisplayName, _presetManager.DefaultPresetCopy.DisplayName, StringComparison.CurrentCulture))
                    {
                        _SelectedItem = _presetManager.DefaultPresetCopy;
                    }
                    else
                    {
                        _SelectedItem = value;
                    }

                    // Applies the default preset and then the chosen one, so settings the chosen
                    // preset leaves out return to defaults.
                    ApplyPreset();
                }

                // Right after a preset is applied the settings match it, so both buttons stay off
                // until ToggleButtons finds a change.
                SaveAsButtonIsEnabled = false;
                ResetButtonIsEnabled = false;
                OnPropertyChanged("SelectedItem");
            }
        }

        public IUIPresetPopupVM PopupVM
        {
            set => _PopupVM = value;
            get => _PopupVM;
        }
        
        internal IUIMessagePopupVM DeleteMessagePopupVM
        {
            get
            {
                return _DeleteMessagePopupVM;
            }

            set
            {
                _DeleteMessagePopupVM = value;
            }
        }

        internal IUIMessagePopupVM PresetRevertPopupVM
        {
            get
            {
                return _RevertPopupVM;
            }

            set
            {
                _RevertPopupVM = value;
            }
        }

        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IPresetManager _presetManager;
        private readonly ICompositionModel _compositionModel;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IPopupManager _popupManager;
        private readonly IStringWrapper _string;
        private readonly IRegexWrapper _regex;
        private readonly IConvertWrapper _convert;
        private readonly IPersistenceManager _persistenceManager;
        private string _queueName;
        private IPresetModel _presetToDelete;

        public PresetViewModel(
            ICompositionModel compositionModel,
            IComponentViewModelDictionary componentViewModelDictionary,
            IPresetManager presetManager,
            IGPDStringDictionary gpdStringDictionary,
            IPopupManager popupManager,
            IPSALogger logger,
            IStringWrapper stringWrapper,
            IRegexWrapper regex,
            IConvertWrapper convert,
            IPersistenceManager persistence,
            IUIPresetPopupVM presetPopupVm,
            IUIMessagePopupVM deleteMessagePopupVM,
            IUIMessagePopupVM revertMessagePopupVM,
            IPopupCommandConfigurator popupMessageConfigurator)
        {
            _gpdStringDictionary = gpdStringDictionary;
            _presetManager = presetManager;
            _compositionModel = compositionModel;
            _componentViewModelDictionary = componentViewModelDictionary;
            _popupManager = popupManager;
            // Each ID combines the component view-model type, "Preset" and a control suffix, and
            // is computed once per instance.
            _ComboAutomationID = CreateAutomationID(ViewModelType.Component, "Preset", "Combobox");
            _ResetAutomationID = CreateAutomationID(ViewModelType.Component, "Preset", "Reset");
            _SaveAutomationID = CreateAutomationID(ViewModelType.Component, "Preset", "Save");
            _log = logger;
            _string = stringWrapper;
            _regex = regex;
            _convert = convert;
            _persistenceManager = persistence;
            _popupMessageConfigurator = popupMessageConfigurator;
            _DeleteMessagePopupVM = deleteMessagePopupVM;
            _RevertPopupVM = revertMessagePopupVM;
            PopupVM = presetPopupVm;
        }

        public void Initialize(IPrinterExtensionEventArgsBase args)
        {
            // Taken first because ApplyDefaultPreset, RecoverPersistedSelectedItem and the popup
            // configuration all read _DefaultPreset.
            _DefaultPreset = _presetManager.DefaultPresetCopy;
            _PresetRevertMsg = _string.Format("{0}{1}", _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_RESTORE_PRESET_MSG_PART1.LocalName), _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_RESTORE_PRESET_MSG_PART2.LocalName));
            _queueName = args.QueueName;
            // The scaling component must be resolved before any preset is applied, because
            // SetValuesToPartVM passes it to ExceptionalCaseForScaling.
            InitializeScalingComponent();
            InitializeJobPreview();
            // Delete handlers are attached here only to the presets that exist at this moment;
            // presets created later get their handler in CreateCustomPreset.
            ConfigureDeleteMessagePopup();
            ConfigureRevertMessagePopup();
            ConfigurePresetButtons();
            // The selection must be restored before ApplyInitialPreset, because ApplyDefaultPreset
            // uses _SelectedItem when _DefaultPreset is null.
            RecoverPersistedSelectedItem();
            ApplyInitialPreset();
            SupportBackwardCompatibility();
        }

        private void InitializeJobPreview()
        {
            // When the printer has no JobPreview feature, no handler is attached and IsVisible
            // keeps its initial true.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(Namespaces.PSNS.Ns0000.JobPreview,
                out var jobPreviewFeaturePart))
            {
                jobPreviewFeaturePart.SelectionChanged += OnPreviewSelectionChanged;
                // Initialize the IsVisible property based on the current selection of the preview feature part
                IsVisible = !_string.Equals(jobPreviewFeaturePart.SelectedItem?.Name?.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
            }
        }

        private void InitializeScalingComponent()
        {
            IScalingComponentVM scalingComponentVM = null;
            // The as-cast yields null when the registered component does not implement
            // IScalingComponentVM, with the same effect as a missing key.
            if (_componentViewModelDictionary.Dictionary.ContainsKey("ScalingAndResize"))
            {
                scalingComponentVM =
                    _componentViewModelDictionary.Dictionary["ScalingAndResize"] as
                        IScalingComponentVM;
            }

            _ScalingComponentVM = scalingComponentVM;
        }

        /// <summary>
        /// Restore re-applies the selected preset over the defaults, disables both buttons and
        /// closes the modal. Cancel only closes it. The commands are keyed by the local names of
        /// the button string IDs, and the cancel action is also handed to the configurator as the
        /// popup's separate close action.
        /// </summary>
        private void ConfigureRevertMessagePopup()
        {
            Action<object> noAction = delegate
            {
                _popupManager.GlobalPopupServices.ModalService.GoBackward();
            };

            Action<object> yesAction = delegate
            {
                ApplyPreset();
                ResetButtonIsEnabled = false;
                SaveAsButtonIsEnabled = false;
                _popupManager.GlobalPopupServices.ModalService.GoBackward();
            };

            Dictionary<string, Action<object>> commandDictionary = new Dictionary<string, Action<object>>
            {
                {Namespaces.PSNS.Ns0000.IDS_RESTORE.LocalName, yesAction},
                {Namespaces.PSNS.Ns0000.IDS_CANCEL.LocalName, noAction},
            };

            _popupMessageConfigurator.ConfigurePopUp(PresetRevertPopupVM, noAction, commandDictionary);
        }

        private void ConfigurePresetButtons()
        {
            // Reset does not re-apply at once: it opens the restore confirmation, and the popup's
            // Restore action does the work. Save As opens the save popup.
            ResetButtonClicked = new RelayCommand(null, (arg) =>
            {
                ConfirmPresetRestore(_PresetRevertMsg);
            });

            SaveAsButtonClicked = new RelayCommand(null, (Arg) =>
            {
                ShowPopup();
            });
        }

        /// <summary>
        /// Yes deletes the preset held in _presetToDelete (or the selected one) and closes the
        /// modal with GoBackward(true). No only closes it.
        /// </summary>
        private void ConfigureDeleteMessagePopup()
        {
            Action<object> noAction = delegate
            {
                _popupManager.GlobalPopupServices.ModalService.GoBackward();
            };

            Action<object> yesAction = delegate
            {
                DeleteCustomPreset();
                _popupManager.GlobalPopupServices.ModalService.GoBackward(true);
            };

            Dictionary<string, Action<object>> commandDictionary = new Dictionary<string, Action<object>>
            {
                {Namespaces.PSNS.Ns0000.IDS_YES.LocalName, yesAction},
                {Namespaces.PSNS.Ns0000.IDS_NO.LocalName, noAction},
            };

            _popupMessageConfigurator.ConfigurePopUp(_DeleteMessagePopupVM, noAction, commandDictionary);

            // Only non-default presets can be deleted. Each delete event records its preset so the
            // popup's Yes action knows which one to remove.
            foreach (IPresetModel presetViewModel in PresetsVM)
            {
                presetViewModel.CanDelete = !presetViewModel.IsDefault;
                presetViewModel.DeletePresetEvent += (deletedPreset) =>
                {
                    _presetToDelete = deletedPreset;
                    ShowDeleteMessagePopup(_gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CONFIRMATION_DELETE.LocalName));
                };
            }
        }

        private void SupportBackwardCompatibility()
        {
            AddMissingStrings();
        }

        /// <summary>
        /// Supplies English text for preset-related string IDs through AddStrings. The dictionary
        /// keys are the string IDs and the values their display text.
        /// </summary>
        private void AddMissingStrings()
        {
            var missingStrings = new Dictionary<string, string>
            {
                ["IDS_PRESET_NAME"] = "Preset Name",
                ["IDS_PRESET_OPTIONS"] = "Preset Options",
                ["IDS_ENTER_NAME"] = "Enter Name",
                ["IDS_ECOSMART_PRESET"] = "EcoSMART Settings",
                ["IDS_GENERALPRINT_PRESET"] = "General Everyday Printing",
                ["IDS_ENVELOPE_PRESET"] = "Envelopes",
                ["IDS_LABELS_PRESET"] = "Labels",
                ["IDS_TWOSIDED_DUPLEX_PRINTING_PRESET"] = "Two-sided (Duplex) Printing",
                ["IDS_PHOTO_PRINTING_WITH_BORDERS_PRESET"] = "Photo Printing-with white borders",
                ["IDS_PHOTO_PRINTING_BORDERLESS_PRESET"] = "Photo Printing-Borderless",
                ["IDS_FAST_ECONOMICAL_PRINTING_PRESET"] = "Fast/Economical Printing",
            };
            _gpdStringDictionary.AddStrings(missingStrings);
        }

        #region Public Methods


        public void UnInitialize()
        {

        }

        #endregion
        /// <summary>
        /// The save-as list is rebuilt against the default preset first. Reset turns on whenever
        /// the current settings differ from the selected preset. Save As also needs room left in
        /// the custom preset list, so a full list leaves only Reset enabled.
        /// </summary>
        public void ToggleButtons()
        {

            _PopupVM.InitSaveAsList(_DefaultPreset);

            bool areOptionsModified = ArePresetOptionsModified();
            ResetButtonIsEnabled = areOptionsModified;
            SaveAsButtonIsEnabled = areOptionsModified && !_presetManager.CustomPresetListIsFull();
        }

        /// <summary>
        /// Compares each feature of the selected preset with the part view model that shows it. A
        /// feature counts as changed only when the current and preset option names are both
        /// non-empty and differ, and the part offers more than one item. PageMediaType and
        /// PageResolution never count. For example, a preset PageOutputColor of "Monochrome"
        /// against a current "Color", on a part with two items, returns true. When no feature
        /// differs, page scaling decides the result.
        /// </summary>
        private bool ArePresetOptionsModified()
        {
            bool result = false;
            List<string> featureListToCheckExceptionally = new List<string>
            {
                "PageMediaType",
                "PageResolution"
            };
            if (_SelectedItem != null)
            {
                string defaultOption = string.Empty;
                foreach (var feature in _SelectedItem.FeatureModels)
                {
                    // Default preset files may carry any PageMediaSize, so for the default preset
                    // the regional default paper (Letter or A4) is used as the reference instead.
                    if (_SelectedItem.Name.Equals(_presetManager.DefaultPreset.Name) && feature.Key.Equals("PageMediaSize"))
                    {
                        defaultOption = getMediaSizeDefaultOption();
                    }
                    else if (feature.Value?.Options.Count > 0)
                    {
                        defaultOption = feature.Value.Options[0].Name?.LocalName;
                    }
                    // Preset features keyed JobInputBin are shown by the PageInputBin part, so the
                    // lookup key is switched.
                    string compareValue = feature.Key == "JobInputBin" ? Namespaces.PSNS.Psk.PageInputBin.LocalName : feature.Key;
                    IFeaturePartViewModel featurePart;
                    // needed to compare featurefeaturePart and feature since feature is for jobinput bin
                    _compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(compareValue, out featurePart);
                    string currentFeatureValue = featurePart?.SelectedItem?.Name?.LocalName;
                    // The Items.Count check comes last, so it is reached only after both names
                    // were found and differ.
                    bool isChangedFromDefault = !_string.IsNullOrEmpty(currentFeatureValue) && !_string.IsNullOrEmpty(defaultOption) && !_string.Equals(currentFeatureValue, defaultOption, StringComparison.CurrentCulture) && featurePart.Items.Count > 1;
                    bool isExceptionalCase = featureListToCheckExceptionally.Contains(feature.Key);
                    if (isChangedFromDefault && !isExceptionalCase)
                    {
                        result = true;
                        break;
                    }
                }
            }
            if (!result)
            {
                result = ArePageScallingModified();
            }
            return result;
        }

        /// <summary>
        /// Builds a RegionInfo from the Windows geographic region code. Non-metric regions such as
        /// "US" map to NorthAmericaLetter, and all others map to ISOA4.
        /// </summary>
        private string getMediaSizeDefaultOption()
        {
            if (!new RegionInfo(new GeographicRegion().Code).IsMetric)
            {
                return Namespaces.PSNS.Psk.NorthAmericaLetter.LocalName;
            }
            return Namespaces.PSNS.Psk.ISOA4.LocalName;
        }

        /// <summary>
        /// Applies only when the selected preset has no PageScaling feature. Then any selected
        /// scaling option other than None counts as a change. A preset that does define PageScaling
        /// returns false here, because the feature loop has already compared it.
        /// </summary>
        private bool ArePageScallingModified()
        {
            if (!_SelectedItem.FeatureModels.ContainsKey(Namespaces.PSNS.Psk.PageScaling))
            {
                if (_compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(Namespaces.PSNS.Psk.PageScaling,
                        out var pageScalingPartVM) && (pageScalingPartVM != null &&
                                                       pageScalingPartVM.SelectedItem.Name !=
                                                       Namespaces.PSNS.Psk.None))
                {
                    return true;
                }
            }

            return false;
        }


        private void ApplyInitialPreset()
        {
            // Ticket values are applied after the defaults so they override them. The selected
            // preset itself is not applied during start-up.
            ApplyDefaultPreset();
            ApplyTicketValue();
            SetInitialValueForJobSecureMode();
            // From here on ApplyCurrentPreset takes effect.
            _IsInitialPresetApplied = true;
            // Every part, including nested sub-features, then snapshots its current value as its
            // initial value. ExceptionalCaseForScaling later uses that snapshot as a fallback for
            // the scaling selection.
            foreach (var featurePart in _compositionModel.DicPartViewModel.FeatureDictionary.Values)
            {
                SetInitialValueRecursively(featurePart);
            }

            foreach (var paramPart in _compositionModel.DicPartViewModel.ParameterDictionary.Values)
            {
                paramPart.SetInitialValue();
            }
        }

        /// <summary>
        /// Before ApplyInitialPreset has run, this applies only the default preset, because
        /// ApplyCurrentPreset is a no-op until then.
        /// </summary>
        public void ApplyPreset()
        {
            ApplyDefaultPreset();
            ApplyCurrentPreset();
        }

        /// <summary>
        /// Returns the smallest positive number that no existing custom-named preset uses,
        /// formatted with at least two digits. With Custom01, Custom02 and Custom04 the list is [1,
        /// 2, 4]. The loop finds 1 and 2, misses 3 at i = 2, and returns "03". With no custom
        /// presets the loop does not run and the result is "01". With 1 to 3 all present it ends at
        /// i = 3 and returns "04".
        /// </summary>
        public string CustomPresetNameIndex()
        {
            // The ordering has no effect on the result, because the loop only asks whether the
            // list contains each number.
            List<decimal> customPresetIndexes = _presetManager.Presets
                .Where(x => IsCustomName(x.DisplayName))
                .ToList()
                .OrderBy(preset =>
                    _string.Replace(_string.ToLower(preset.DisplayName), _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CUSTOM.LocalName), string.Empty, StringComparison.OrdinalIgnoreCase))
                .Select(preset =>
                    decimal.Parse(_string.Replace(preset.DisplayName, _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CUSTOM.LocalName), string.Empty, StringComparison.OrdinalIgnoreCase)))
                .ToList();
            decimal i;
            for (i = 0; i < customPresetIndexes.Count; i++)
            {
                if (!customPresetIndexes.Contains(i + 1))
                {
                    break;
                }
            }

            // "{0:00}" pads to two digits: 3 gives "03", while 12 stays "12" and 100 stays "100".
            return _string.Format("{0:00}", i + 1);
        }

        /// <summary>
        /// True only for the localized custom prefix, in any case, followed by digits already in
        /// their formatted form. If the prefix were "Custom": "custom05" strips to "05", matches
        /// the digit pattern, re-formats to "05" and equals "Custom" + "05", so it returns true.
        /// "Custom5" fails because "5" differs from "05". "MyCustom01" strips to "my01" and fails
        /// the digit pattern.
        /// </summary>
        public bool IsCustomName(string name)
        {
            string text = _string.Replace(_string.ToLower(name), _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CUSTOM.LocalName), string.Empty, StringComparison.OrdinalIgnoreCase);
            bool flag = _string.Contains(name, _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CUSTOM.LocalName), StringComparison.OrdinalIgnoreCase);
            // The digit-only pattern runs with a five-second match timeout.
            TimeSpan timeSpan = new TimeSpan(0, 0, 0, 5);
            if (flag && _regex.IsMatch(text, "^\\d+$", RegexOptions.None, timeSpan))
            {
                string value = _string.Format("{0:00}", decimal.Parse(text));
                if (_string.Equals(text, value, StringComparison.CurrentCulture) && _string.Equals(name, _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CUSTOM.LocalName) + text, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        #region Private Methods

        private void RecoverPersistedSelectedItem()
        {
            // Reads the "Presets//Selected" node from the queue's persistence document.
            // SaveSelectedPreset writes the same node.
            XmlDocument xmlDocument = _persistenceManager[_queueName];
            IXmlNode persistenceNode = _persistenceManager.GetFeaturePersistenceNode(xmlDocument, "Presets//Selected");
            string selectedDisplayName = persistenceNode.InnerText;
            // The match uses string.Equals without a comparison argument, so it is exact and
            // case-sensitive. The first matching preset wins, and without a match the default copy
            // is used.
            IEnumerable<IPresetModel> presetItem = PresetsVM.Where(presetModel => presetModel.DisplayName.Equals(selectedDisplayName));
            _SelectedItem = presetItem.Any() ? presetItem.First() : _DefaultPreset;
        }

        private void ApplyCurrentPreset()
        {
            if (_IsInitialPresetApplied)
            {
                List<IFeatureModel> features = _SelectedItem.FeatureModels.Values.ToList();
                List<IParameterInitModel> paramsInits = _SelectedItem.ParameterInitModel.Values.ToList();
                // The duplex selection is set from the preset before the general pass in
                // SetValuesToPartVM.
                ResetAllWarningForDuplex(features);
                SetValuesToPartVM(features, paramsInits);
                ExceptionalCaseForJobSecureMode(_SelectedItem);
            }

        }

        private void ApplyDefaultPreset()
        {
            IPresetModel target = _DefaultPreset ?? _SelectedItem; // 별도의 구현이 없을 경우 default preset 적용시 _SelectedItem 이 Null 이 되면 안되므로 추가한 조건 / CreatePreset 에서 Default 의 값이 필요해 아에 deep copy를 하여 분리시켰습니다.
            // Applied without the ticket flag, so parameters listed as discarded preset features
            // keep their current values.
            List<IFeatureModel> features = target.FeatureModels.Values.ToList();
            List<IParameterInitModel> paramsInits = target.ParameterInitModel.Values.ToList();
            SetValuesToPartVM(features, paramsInits);
            ExceptionalCaseForJobSecureMode(target);
        }

        private void ApplyTicketValue()
        {
            // Passes isSetFromTicket, so every ticket parameter with a matching part is written,
            // including the discarded-feature ones the preset path skips.
            List<IFeatureModel> features = _compositionModel.FeatureCompositionModel.TicketModel.FeatureModels.Values.ToList();
            List<IParameterInitModel> paramsInits = _compositionModel.FeatureCompositionModel.TicketModel.ParameterInitModel.Values.ToList();
            ResetAllWarningForDuplex(features);
            SetValuesToPartVM(features, paramsInits, true);
            ExceptionalCaseForJobSecureMode(_compositionModel.FeatureCompositionModel.TicketModel);
        }

        public void SetInitialButtonState(ISummaryViewModel summaryVM)
        {
            //When ticket is loaded, the preset items are set and reset button or save as button is needs to be enabled/disabled separately as it does not invoke SelectedFeatures change from summary item.
            ApplyCurrentPreset();
            ApplyTicketValue();
            ResetButtonIsEnabled = ArePresetOptionsModified();
            SaveAsButtonIsEnabled = ResetButtonIsEnabled && !_presetManager.CustomPresetListIsFull();
        }

        #region setting Initial Values
        private void SetInitialValueForJobSecureMode()
        {
            // Uses the first registered component that implements IJobSecureModeComponentVM, and
            // does nothing when there is none.
            IJobSecureModeComponentVM jobSecureModeComponentVM = _componentViewModelDictionary.Dictionary.Values
                .Any(x => x is IJobSecureModeComponentVM) ? _componentViewModelDictionary.Dictionary.Values
                .First(x => x is IJobSecureModeComponentVM) as IJobSecureModeComponentVM : null;
            if (jobSecureModeComponentVM != null)
            {
                // The current job-storage state becomes the remembered initial state.
                jobSecureModeComponentVM.InitialIsJobStorageStore = jobSecureModeComponentVM.IsJobStorageStore;
            }
        }
        #endregion
        [Obsolete]
        private void ExceptionalCaseForJobSecureMode(params object[] args)
        {
        }

        /// <summary>
        /// Runs only when a scaling component exists. With no PageScaling feature in the preset,
        /// scaling resets to scale-to-fit, the default scale value and None, or the part's recorded
        /// initial value when None is missing. For CustomSquare it also reads the preset's
        /// PageScalingScale parameter. FitToRoll only selects that option. Fit-to-imageable and
        /// None use scale-to-fit, any other option does not, and both reset the scale value. A
        /// failure at any step is logged, and the assignments made before it stay in place.
        /// </summary>
        private void ExceptionalCaseForScaling(List<IFeatureModel> features, List<IParameterInitModel> paramsInits)
        {
            try
            {
                var pageScalingFeature =
                    features.FirstOrDefault(f => f.Name == Namespaces.PSNS.Psk.PageScaling);
                if (pageScalingFeature is null)
                {
                    _ScalingComponentVM.IsScaleToFit = true;
                    SetTargetMediaSizeSelectedItem(paramsInits);
                    _ScalingComponentVM.PageScalingScalePartVM.Part.Value.AsInt =
                        _ScalingComponentVM.PageScalingDefaultValue;
                    _ScalingComponentVM.PageScalingPartVM.SelectedItem =
                        _ScalingComponentVM.PageScalingPartVM.Items.FirstOrDefault(x =>
                            x.Name.LocalName == Namespaces.PSNS.Psk.None.LocalName) ??
                        _ScalingComponentVM.PageScalingPartVM.InitialValue;
                    return;
                }

                var pageScaling = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageScaling];
                IOptionPartViewModel presetOption = null;
                // Options.First throws on a feature with no options, and the catch below logs it.
                if (pageScalingFeature.Options.First().Name.LocalName ==
                    Namespaces.PSNS.Psk.CustomSquare.LocalName)
                {
                    // With a TargetMediaSize1 sub-feature, the target media size name decides the
                    // option. "Custom" keeps CustomSquare, and any other name switches to
                    // fit-to-imageable-size and selects that target size.
                    if (pageScalingFeature.Features.ContainsKey(Namespaces.PSNS.Ns0000.TargetMediaSize1))
                    {
                        if (IsLfpCustomSquare(paramsInits))
                        {
                            presetOption = pageScaling.Items.First(x =>
                                x.Name.LocalName == Namespaces.PSNS.Psk.CustomSquare.LocalName);
                        }
                        else
                        {
                            presetOption = pageScaling.Items.First(x =>
                                x.Name.LocalName == Namespaces.PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize
                                    .LocalName);
                            SetTargetMediaSizeSelectedItem(paramsInits);
                        }
                    }
                    else
                    {
                        presetOption = pageScaling.Items.First(x =>
                            x.Name.LocalName == Namespaces.PSNS.Psk.CustomSquare.LocalName);
                    }

                    if (_ScalingComponentVM != null)
                    {
                        // If the preset lacks a PageScalingScale parameter, First throws before
                        // IsScaleToFit or the selection change, and the error is only logged.
                        MultiTypeWrapper customSquareScalingValue = paramsInits.First(x =>
                            _string.Equals(x.Name.LocalName, Namespaces.PSNS.Psk.PageScalingScale.LocalName,
                                StringComparison.CurrentCulture)).Value.Value;
                        _ScalingComponentVM.IsScaleToFit = false;
                        _ScalingComponentVM.PageScalingPartVM.SelectedItem = presetOption;
                        _ScalingComponentVM.PageScalingScalePartVM.Part.Value = customSquareScalingValue;
                    }
                }
                else
                {
                    if (pageScalingFeature.Options.First().Name.LocalName ==
                        Namespaces.PSNS.Ns0000.FitToRoll.LocalName)
                    {
                        presetOption = pageScaling.Items.First(x => x.Name.LocalName ==
                                                                    Namespaces.PSNS.Ns0000.FitToRoll
                                                                        .LocalName);
                        _ScalingComponentVM.PageScalingPartVM.SelectedItem = presetOption;
                    }
                    else if (_ScalingComponentVM != null)
                    {
                        if (pageScalingFeature.Options.First().Name.LocalName ==
                            Namespaces.PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize.LocalName ||
                            pageScalingFeature.Options.First().Name.LocalName ==
                            Namespaces.PSNS.Psk.None.LocalName)
                        {
                            _ScalingComponentVM.IsScaleToFit = true;
                            SetTargetMediaSizeSelectedItem(paramsInits);
                        }
                        else
                        {
                            _ScalingComponentVM.IsScaleToFit = false;
                        }

                        _ScalingComponentVM.PageScalingScalePartVM.Part.Value.AsInt =
                            _ScalingComponentVM.PageScalingDefaultValue;
                    }
                }
            }
            catch (Exception e)
            {
                _log.WriteCurrentFuntionName();
                _log.E(e);
            }
        }

        /// <summary>
        /// Acts only when the preset's first PageMediaSize option is CustomMediaSize. A
        /// PageMediaSizeCustomSizeName parameter selects the item with that display name. Without
        /// it, the width and height parameters are compared as strings with the width and height
        /// scored-property XML values of each media-size item. When nothing matches, the current
        /// selection stays.
        /// </summary>
        private void ExceptionalCaseForPaperSize(List<IFeatureModel> features, List<IParameterInitModel> paramsInits)
        {
            try
            {
                var pageMediaSizeFeature = features.FirstOrDefault(f => f.Name == Namespaces.PSNS.Psk.PageMediaSize);
                if (pageMediaSizeFeature is not null && pageMediaSizeFeature.Options[0].Name == Namespaces.PSNS.Psk.CustomMediaSize)
                {
                    var customSizeParamInit = paramsInits.FirstOrDefault(x =>
                      x.Name == Namespaces.PSNS.Ns0000.PageMediaSizeCustomSizeName);
                    if (customSizeParamInit is not null)
                    {
                        var customSizeName = customSizeParamInit.Value.Value;
                        var pageMediaSizeOptionList =
                            _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageMediaSize];

                        // The loop does not stop at a match, so with duplicate display names the
                        // last matching item ends up selected.
                        foreach (var item in pageMediaSizeOptionList.Items)
                        {
                            if (_string.Equals(item.DisplayName, (string)customSizeName, StringComparison.CurrentCulture))
                            {
                                pageMediaSizeOptionList.SelectedItem = item;
                            }
                        }
                    }
                    else
                    {
                        var presetMediaWidth = paramsInits?.FirstOrDefault(x => x.Name == Namespaces.PSNS.Psk.PageMediaSizeMediaSizeWidth)
                            ?.Value?.Value?.ToString();
                        var presetMediaHeight = paramsInits?.FirstOrDefault(x => x.Name == Namespaces.PSNS.Psk.PageMediaSizeMediaSizeHeight)
                            ?.Value?.Value?.ToString();

                        if (!_string.IsNullOrWhiteSpace(presetMediaHeight) && !_string.IsNullOrWhiteSpace(presetMediaWidth))
                        {
                            var pageMediaSizeOptionList =
                                _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageMediaSize];

                            var matchingOptions = pageMediaSizeOptionList.Items
                                .Where(item =>
                                    item.Model.ScoredProperties.ContainsKey(Namespaces.PSNS.Psk.MediaSizeWidth) &&
                                    item.Model.ScoredProperties.ContainsKey(Namespaces.PSNS.Psk.MediaSizeHeight)).ToList();
                            if (matchingOptions.Count > 0)
                            {
                                var matchingPageMediaSize = matchingOptions.FirstOrDefault(item =>
                                    _string.Equals(((IModelBase)item.Model.ScoredProperties[Namespaces.PSNS.Psk.MediaSizeWidth]).OriginXmlElement.Value, presetMediaWidth, StringComparison.CurrentCulture) &&
                                    _string.Equals(((IModelBase)item.Model.ScoredProperties[Namespaces.PSNS.Psk.MediaSizeHeight]).OriginXmlElement.Value, presetMediaHeight, StringComparison.CurrentCulture));

                                if (matchingPageMediaSize != null)
                                {
                                    pageMediaSizeOptionList.SelectedItem = matchingPageMediaSize;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _log.WriteCurrentFuntionName();
                _log.E(e);
            }
        }

        /// <summary>
        /// The stored parameter holds a prefixed name, so each item's XName is converted with
        /// XNameToPrefixName before comparing. The first match is selected, and without one the
        /// selection is unchanged. Every caller runs inside ExceptionalCaseForScaling, where a
        /// scaling component exists.
        /// </summary>
        private void SetTargetMediaSizeSelectedItem(List<IParameterInitModel> paramsInits)
        {
            IParameterInitModel targetMediaSizeNameParam = paramsInits.FirstOrDefault(x => x != null && _string.Equals(x.Name.LocalName, Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName.LocalName, StringComparison.CurrentCulture));
            if (targetMediaSizeNameParam is not null)
            {
                string targetMediaSizeName = targetMediaSizeNameParam.Value.Value.ToString();
                var preSetTargetMediaSize = _ScalingComponentVM.TargetMediaSizePartVM.Items.Where(x => _string.Equals(Namespaces.PSNS.XNameToPrefixName(x.Name), targetMediaSizeName, StringComparison.CurrentCulture));
                if (preSetTargetMediaSize.Any())
                {
                    _ScalingComponentVM.TargetMediaSizePartVM.SelectedItem = preSetTargetMediaSize.First();
                }
            }
        }

        /// <summary>
        /// Recurses through SubFeatures, so nesting of any depth gets its initial value recorded.
        /// </summary>
        private void SetInitialValueRecursively(IFeaturePartViewModel featurePart)
        {
            featurePart.SetInitialValue();
            foreach (var childFeaturePart in featurePart.SubFeatures.Values)
            {
                SetInitialValueRecursively(childFeaturePart);
            }
        }

        /// <summary>
        /// Selects the option whose local name equals the preset's first option name. When it is
        /// missing, the first non-category item is used. A preset option without a name is matched
        /// only for DocumentNUp, by comparing its first scored-property value with each item's
        /// scored-property values. For example, a value of 4 selects the item carrying 4.
        /// Sub-features are then applied by key. A missing key throws, and the catch logs it and
        /// skips the remaining siblings.
        /// </summary>
        private void SetValueRecursively(IFeaturePartViewModel targetPartVM, IFeatureModel presetFeature)
        {
            try
            {
                XName optionNameInPreset = null;
                if (presetFeature.Options.Count > 0)
                {
                    optionNameInPreset = presetFeature.Options.FirstOrDefault()?.Name;
                }

                IOptionPartViewModel presetOptionVM = null;
                if (optionNameInPreset == null)
                {
                    if (targetPartVM.Name == Namespaces.PSNS.Psk.DocumentNUp)
                    {
                        MultiTypeWrapper valueInScoreProeprty = presetFeature.Options.FirstOrDefault()
                            ?.ScoredProperties.Values.FirstOrDefault()?.Value.Value;
                        foreach (IOptionPartViewModel specificOptionVM in targetPartVM.Items)
                        {
                            if (specificOptionVM.Model.ScoredProperties.Values
                                    .FirstOrDefault(sp => valueInScoreProeprty.Equals(sp?.Value.Value)) != null)
                            {
                                presetOptionVM = specificOptionVM;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    presetOptionVM = targetPartVM.Items.FirstOrDefault(optionVM => _string.Equals(optionVM.Name?.LocalName, optionNameInPreset.LocalName, StringComparison.CurrentCulture));
                    if (presetOptionVM == null && targetPartVM.Items.Count > 0)
                    {
                        //In case of preset item in VM list not found by the json or xml preset data, set to the first item avoid NULL point exception when access _DefaultPreset.DisplayName
                        presetOptionVM = targetPartVM.Items.First(item => !item.IsCategory);
                    }
                }


                if (presetOptionVM != null)
                {
                    targetPartVM.SelectedItem = presetOptionVM;
                    // Marks the part as set from a preset or ticket.
                    targetPartVM.IsAppliedToTIcket = true;
                }

                foreach (KeyValuePair<string, IFeatureModel> item in presetFeature.Features)
                {
                    IFeaturePartViewModel childPartVM = targetPartVM.SubFeatures[item.Key];
                    SetValueRecursively(childPartVM, item.Value);
                }
            }
            catch (Exception e)
            {
                _log.WriteCurrentFuntionName();
                _log.E(e);
            }

        }

        /// <summary>
        /// Features are first reordered: the eight listed names come first in list order, and all
        /// others follow in their original order. For example, [PageScaling, PageMediaType,
        /// PageOutputColor] becomes [PageOutputColor, PageMediaType, PageScaling]. Parameters are
        /// written before any feature. The special cases run after all features, and PageMediaType
        /// and JobUserResolution are set once more near the end.
        /// </summary>
        private void SetValuesToPartVM(List<IFeatureModel> features, List<IParameterInitModel> paramsInits, bool isSetFromTicket = false)
        {
            string[] featureOrder =
            {
                "PageOutputColor",
                "DocumentNUp",
                "PageMediaSize",
                "PageInputBin",
                "PageMediaType",
                "JobDuplexAllDocumentsContiguously",
                "DocumentBinding",
                "PageBorderless"
            };

            features = features
                .Select((feature, originalIndex) => new
                {
                    Feature = feature,
                    OrderIndex = Array.IndexOf(featureOrder, feature.Name.LocalName),
                    OriginalIndex = originalIndex
                })
                .OrderBy(x => x.OrderIndex < 0 ? int.MaxValue : x.OrderIndex)
                .ThenBy(x => x.OriginalIndex)
                .Select(x => x.Feature)
                .ToList();

            foreach (var param in paramsInits)
            {
                if (param != null && _compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(param.Name))
                {
                    IParameterDefPartViewModel part = _compositionModel.DicPartViewModel.ParameterDictionary[param.Name];
                    // Outside the ticket path, parameters named in PresetDiscardedFeaturesParams
                    // keep the part's current value instead of the preset's.
                    bool shallSetFromDefaultValueForDiscardedFeatures = PelbeVex.StringConstant.PresetDiscardedFeaturesParams.Contains(part.Name.LocalName) && !isSetFromTicket;
                    part.Value = shallSetFromDefaultValueForDiscardedFeatures ? part.Value : param.Value.Value;
                    part.IsAppliedToTIcket = true;
                }
            }

            foreach (IFeatureModel feature in features)
            {
                XName partVmKey = feature.Name;
                // The full XName string, namespace included, is rewritten and converted back, so
                // "{ns}JobInputBin" becomes "{ns}PageInputBin" in the same namespace.
                if (_string.Contains(feature.Name.ToString(), "JobInputBin", StringComparison.CurrentCulture))
                {
                    partVmKey= _string.Replace(partVmKey.ToString(), "JobInputBin", "PageInputBin", StringComparison.CurrentCulture);
                }
                if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(partVmKey))
                {
                    IFeaturePartViewModel targetFeaturePartVM = _compositionModel.DicPartViewModel.FeatureDictionary[partVmKey];
                    SetValueRecursively(targetFeaturePartVM, feature);
                    // Any feature whose name contains JobMarginsLayout also updates the
                    // margin-layout component's keep-scale flag from the new selection.
                    if (_string.Contains(feature.Name.ToString(), Namespaces.PSNS.Ns0000.JobMarginsLayout.LocalName, StringComparison.CurrentCulture))
                    {
                        ExceptionalCaseForBorderless(targetFeaturePartVM, feature);
                    }
                }
            }

            ExceptionalCaseForPaperSize(features, paramsInits);

            if (_ScalingComponentVM != null)
            {
                ExceptionalCaseForScaling(features, paramsInits);
            }

            // Re-applying these two features after the scaling and paper-size handling leaves them
            // at the preset's values.
            ExceptionalCaseForPaperTypeAndPQ(features);
            ExceptionalCaseForPaperSource(features);
        }

        private void ShowDeleteMessagePopup(string message)
        {
            // The message is set on the shared popup view model before it is shown, so each call
            // replaces the previous text.
            _DeleteMessagePopupVM.PresetMessage = message;
            _popupManager.ShowPopupDialog(_DeleteMessagePopupVM, null);
        }

        private void ShowPopup()
        {
            Action<object> closeCommand = delegate
            {
                _popupManager.GlobalPopupServices.ModalService.GoBackward();
            };
            // Clearing the old commands before reconfiguring keeps the popup from gaining a second
            // set of Save and Cancel commands each time it opens.
            PopupVM.UpdatePopupVMFields(PresetsVM, _DefaultPreset, _SelectedItem);
            PopupVM.Commands.Clear();
            ConfigureSaveModePopup(closeCommand);
            _popupManager.ShowPopupDialog(PopupVM, null);
        }

        private void ConfigureSaveModePopup(Action<object> closeCommand)
        {
            // The name field starts empty, and Tag holds the suggested name, the custom prefix
            // plus the next free index such as "03". CreateCustomPreset uses Tag when the user
            // leaves the name empty.
            PopupVM.CustomPresetName = "";
            PopupVM.InitSaveAsList(_DefaultPreset);
            PopupVM.Tag = _gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CUSTOM.LocalName) + CustomPresetNameIndex();
            Action<object> yesAction = delegate
            {
                CreateCustomPreset();
                _popupManager.GlobalPopupServices.ModalService.GoBackward();
                // if it was disabled, then need to set to enabled since at least preset set previously is available in list
                PopupVM.Commands[0].IsEnabled = PopupVM.PresetSummaryList.Any();
            };

            Dictionary<string, Action<object>> commandDictionary = new Dictionary<string, Action<object>>
            {
                {Namespaces.PSNS.Ns0000.IDS_SAVE.LocalName, yesAction},
                {Namespaces.PSNS.Ns0000.IDS_CANCEL.LocalName, closeCommand},
            };

            _popupMessageConfigurator.ConfigurePopUp(PopupVM, closeCommand, commandDictionary);

            // Save starts disabled when there is nothing to show in the preset summary list.
            if (PopupVM.PresetSummaryList.Count == 0)
            {
                PopupVM.Commands[0].IsEnabled = false;
            }
        }

        private void ConfirmPresetRestore(string message)
        {
            _RevertPopupVM.PresetMessage = message;
            _popupManager.ShowPopupDialog(_RevertPopupVM, null);
        }

        private void CreateCustomPreset()
        {
            // An empty custom name falls back to the suggested Tag name. The preset's content
            // comes from the popup's NewPresetXElement.
            string presetName = _string.IsNullOrEmpty(PopupVM.CustomPresetName) ? PopupVM.Tag : PopupVM.CustomPresetName;
            var createdPreset = _presetManager.CreatePreset(presetName, PopupVM.NewPresetXElement);

            // A null result from CreatePreset leaves the selection and handlers unchanged.
            if (createdPreset != null)
            {
                createdPreset.CanDelete = true;
                createdPreset.DeletePresetEvent += (deletedPreset) =>
                {
                    _presetToDelete = deletedPreset;
                    ShowDeleteMessagePopup(_gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_CONFIRMATION_DELETE.LocalName));
                };
                // Going through the setter applies the new preset and disables both buttons.
                SelectedItem = createdPreset;
            }
        }

        private void DeleteCustomPreset()
        {
            // _presetToDelete comes from a preset's delete event. Without one, the selected preset
            // is the target.
            IPresetModel presetToDelete = _presetToDelete ?? _SelectedItem;
            // The comparison is by reference. When the selected preset is being deleted, the first
            // preset is selected and applied before removal, so the selection never refers to a
            // removed preset.
            if (presetToDelete == _SelectedItem)
            {
                SelectedItem = PresetsVM[0];
            }
            _presetManager.DeletePreset(presetToDelete);
            // Cleared so a later deletion without a delete event falls back to the selected
            // preset.
            _presetToDelete = null;
        }

        bool IsLfpCustomSquare(List<IParameterInitModel> paramsInits)
        {
            // A missing parameter or value gives null, which never equals the custom name, so the
            // method returns false.
            string scalingTargetMediaSize = paramsInits.Find(x => x?.Name == (XName)Namespaces.PSNS.Ns0000.PageScalingTargetMediaSizeName)?.Value?.Value?.ToString();

            return _string.Equals(scalingTargetMediaSize, _LfpCustomTargetMediaSizeName, StringComparison.CurrentCulture);
        }


        #region Exceptional Cases

        private void ExceptionalCaseForPaperTypeAndPQ(List<IFeatureModel> features)
        {
            // Each of PageMediaType and JobUserResolution is re-applied only when both the part
            // and the preset feature exist.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Namespaces.PSNS.Psk.PageMediaType))
            {
                IFeaturePartViewModel pageMediaPart = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageMediaType];
                IFeatureModel pageMediaFeature = features.Find(f => f.Name == Namespaces.PSNS.Psk.PageMediaType);
                if (pageMediaPart != null && pageMediaFeature != null)
                {
                    SetValueRecursively(pageMediaPart, pageMediaFeature);
                }
            }

            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Namespaces.PSNS.Ns0000.JobUserResolution))
            {
                IFeaturePartViewModel pageMediaPart = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Ns0000.JobUserResolution];
                IFeatureModel pageMediaFeature = features.Find(f => f.Name == Namespaces.PSNS.Ns0000.JobUserResolution);
                if (pageMediaPart != null && pageMediaFeature != null)
                {
                    SetValueRecursively(pageMediaPart, pageMediaFeature);
                }
            }
        }

        /// <summary>
        /// Selects the duplex option named by the preset's first option, or the part's first item
        /// when that name is absent. Unlike SetValueRecursively, it does not mark the part as
        /// applied to the ticket.
        /// </summary>
        private void ResetAllWarningForDuplex(List<IFeatureModel> features)
        {
            if (features.Exists(x => x.Name == Namespaces.PSNS.Psk.JobDuplexAllDocumentsContiguously))
            {
                IFeatureModel duplexFeature = features.Find(x => x.Name == Namespaces.PSNS.Psk.JobDuplexAllDocumentsContiguously);

                if (duplexFeature != null && duplexFeature.Options.Count > 0)
                {
                    XName optionName = duplexFeature.Options.FirstOrDefault()?.Name;

                    if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Namespaces.PSNS.Psk.JobDuplexAllDocumentsContiguously))
                    {
                        IFeaturePartViewModel jobDuplexFeature = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.JobDuplexAllDocumentsContiguously];
                        IOptionPartViewModel optionVM = jobDuplexFeature.Items.FirstOrDefault(optionVM => optionVM.Name == optionName);
                        if (optionVM == null && jobDuplexFeature.Items.Count > 0)
                        {
                            optionVM = jobDuplexFeature.Items[0];
                        }

                        jobDuplexFeature.SelectedItem = optionVM;
                    }

                }
            }
        }

        private void ExceptionalCaseForPaperSource(List<IFeatureModel> features)
        {
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Namespaces.PSNS.Psk.PageInputBin))
            {
                IFeaturePartViewModel pageInputBinPartVM = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Psk.PageInputBin];
                // A JobInputBin feature counts as well, matching the renaming done in
                // SetValuesToPartVM.
                IFeatureModel pageInputBinFeature = features.Find(f => f.Name == Namespaces.PSNS.Psk.PageInputBin || f.Name == Namespaces.PSNS.Psk.JobInputBin);
                XName optionNameInPreset = pageInputBinFeature?.Options.FirstOrDefault()?.Name;

                if (pageInputBinPartVM != null && pageInputBinFeature != null)
                {
                    //Apply Value Only if it is Roll
                    if (_string.Equals(optionNameInPreset?.LocalName, "Roll1", StringComparison.CurrentCulture))
                    {
                        IOptionPartViewModel optionPartForOptionNameInPreset = pageInputBinPartVM.Items.FirstOrDefault(optionVM => _string.Equals(optionVM.Name.LocalName, optionNameInPreset.LocalName, StringComparison.CurrentCulture));
                        // When the part offers "Roll1" itself, SetValueRecursively has already
                        // selected it and nothing happens here. Only when it is missing is
                        // "MainRoll" selected instead, if the part has one.
                        if (optionPartForOptionNameInPreset == null)
                        {
                            optionPartForOptionNameInPreset = pageInputBinPartVM.Items.FirstOrDefault(optionVM => _string.Equals(optionVM.Name.LocalName, "MainRoll", StringComparison.CurrentCulture));
                            if (optionPartForOptionNameInPreset != null)
                            {
                                pageInputBinPartVM.SelectedItem = optionPartForOptionNameInPreset;
                                pageInputBinPartVM.IsAppliedToTIcket = true;
                            }
                        }
                    }
                }
            }
        }

        private void ExceptionalCaseForBorderless(IFeaturePartViewModel part, IFeatureModel feature)
        {
            IImageRadioComponentVM marginLayoutComponentVM = _componentViewModelDictionary.Dictionary["MarginLayout"] as IImageRadioComponentVM;
            if (marginLayoutComponentVM != null)
            {
                // The keep-scale flag is true only when the margin-layout part's selected option
                // is BorderlessManual.
                marginLayoutComponentVM.IsKeepScaleSelected = part.SelectedItem.Name == Namespaces.PSNS.Ns0000.BorderlessManual;
            }
        }

        #endregion


        public void SaveSelectedPreset()
        {
            SaveSelectedPreset(SelectedItem);
        }

        private void SaveSelectedPreset(IPresetModel value)
        {
            // Writes the selected display name to the same "Presets//Selected" node that
            // RecoverPersistedSelectedItem reads, then saves the document for this queue so the
            // selection survives the next session.
            XmlDocument xmlDocument = _persistenceManager[_queueName];
            IXmlNode persistenceNode = _persistenceManager.GetFeaturePersistenceNode(xmlDocument, "Presets//Selected");
            persistenceNode.InnerText = value.DisplayName;

            _persistenceManager.Save(_queueName, xmlDocument);
        }
        #endregion

        #region event handlers

        private void OnPreviewSelectionChanged(object sender, IOptionPartViewModel newValue)
        {
            // Update the IsVisible property based on the new selection
            IsVisible = !_string.Equals(newValue?.Name?.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
        }

        #endregion

    }
}
