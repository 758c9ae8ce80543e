/*
 * Backs the dialog for saving the current settings as a named preset. The full constructor stores
 * the existing presets and shows the current preset's name. It then generates a print ticket for
 * the new preset and builds a summary of the settings that preset will hold. Each edit of the
 * custom name is checked against the existing presets, and the result sets the error text and
 * enables or disables the Save command. The view reads the automation IDs, the summary list and
 * the trimmed ticket in NewPresetXElement.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIPresetPopupVM : FeaturePopupViewModelBase, IUIPresetPopupVM
    {
        #region Private Fields

        private string _PresetCreateErrorMessage;
        private string _PresetName;
        private string _CustomPresetName;
        private string _Tag;
        private string _ErrorMessage;
        /// <summary>
        /// Readonly and created once, so views bound to PresetSummaryList keep the same instance;
        /// InitSavePresetSummaryList clears and refills it in place.
        /// </summary>
        private readonly ObservableCollection<ISummaryItem> _PresetSummaryList = new ObservableCollection<ISummaryItem>();
        private readonly string _IdsPresetNameAutomationId;
        private readonly string _PresetNameAutomationId;
        private readonly string _CustomPresetNameAutomationId;
        private readonly string _PresetErrorMessageAutomationId;
        private readonly string _IdsPresetOptionsAutomationId;
        private readonly string _PresetOptionsAutomationId;
        private readonly IPSALogger _log;
        private readonly IValidationHelper _validationHelper;
        private readonly ICompositionModel _compositionModel;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IPrintTicketMaker _printTicketMaker;
        private readonly IStringWrapper _string;
        private XElement _NewPresetXElement;
        /// <summary>
        /// Created lazily on the first CustomPresetName edit made while PresetsVM is set, then
        /// reused; later edits refresh only its Name and ItemList.
        /// </summary>
        private CustomItemNameValidationArgs<IPresetModel> _CustomItemNameVlidationArgs;
        private ObservableCollection<IPresetModel> _PresetsVM;
        /// <summary>
        /// Exposed through MaxLength_NameTextBox and handed to the name validation arguments as 31.
        /// </summary>
        private readonly int _MaxLength_NameTextBox = 31;

        #endregion
        #region Public Properties
        public string PresetCreateErrorMessage
        {
            get
            {
                return _PresetCreateErrorMessage;
            }

            set
            {
                _PresetCreateErrorMessage = value;
                OnPropertyChanged("PresetCreateErrorMessage");
            }
        }

        public string PresetName
        {
            get
            {
                return _PresetName;
            }

            set
            {
                _PresetName = value;
                OnPropertyChanged("PresetName");
            }
        }

        public string IdsPresetNameAutomationId
        {
            get
            {
                return _IdsPresetNameAutomationId;
            }
        }

        public string PresetNameAutomationId
        {
            get
            {
                return _PresetNameAutomationId;
            }
        }
        public string CustomPresetNameNameAutomationId
        {
            get
            {
                return _CustomPresetNameAutomationId;
            }
        }

        public string PresetErrorMessageAutomationId
        {
            get
            {
                return _PresetErrorMessageAutomationId;
            }
        }

        public string IdsPresetOptionsAutomationId
        {
            get
            {
                return _IdsPresetOptionsAutomationId;
            }
        }

        public string PresetOptionsAutomationId
        {
            get
            {
                return _PresetOptionsAutomationId;
            }
        }

        public XElement NewPresetXElement
        {
            get
            {
                return _NewPresetXElement;
            }
            set
            {
                _NewPresetXElement = value;
            }
        }
        public string CustomPresetName
        {
            get
            {
                return _CustomPresetName;
            }
            // Stores the new name first, because the validation below reads it back through the
            // CustomPresetName getter.
            set
            {
                _CustomPresetName = value;

                // With no preset list, as after the shorter constructor, validation is skipped.
                // ErrorMessage then keeps its old value and the Save command is left as it was,
                // but both change notifications at the end still fire.
                if (PresetsVM != null)
                {
                    if (_CustomItemNameVlidationArgs == null)
                    {
                        // The other arguments, including 1, MaxLength_NameTextBox, the flag and
                        // the persistence, queue and composition objects, are taken only here. If
                        // the composition model later reports another QueueName, the cached
                        // arguments still hold the first one.
                        _CustomItemNameVlidationArgs = new CustomItemNameValidationArgs<IPresetModel>(
                    CustomPresetName,
                    "",
                    PresetsVM.ToList<IPresetModel>(),
                    1,
                    MaxLength_NameTextBox,
                    true,
                    _compositionModel.PrinterExtensionArgs.PersistenceManager,
                    _compositionModel.PrinterExtensionArgs.QueueName,
                    _compositionModel,
                    _string,
                    _gpdStringDictionary
                    );
                    }

                    // The list is refreshed on every edit, so a PresetsVM replaced through
                    // UpdatePopupVMFields is used from the next edit on.
                    _CustomItemNameVlidationArgs.Name = CustomPresetName;
                    _CustomItemNameVlidationArgs.ItemList = PresetsVM.ToList<IPresetModel>();
                    // Item1 decides whether Save is enabled, and Item2 becomes the visible error
                    // text even when Item1 is true.
                    Tuple<bool, string> checkStatus = _validationHelper.Validate<IPresetModel>(_CustomItemNameVlidationArgs);

                    ErrorMessage = checkStatus.Item2;

                    // The Save command is found by its display name, compared with the localized
                    // IDS_SAVE string under the current culture. Every matching command is
                    // updated, and if no command matches, nothing changes.
                    foreach (IFeaturePopupCommand command in Commands)
                    {
                        if (_string.Equals(command.DisplayName, _gpdStringDictionary.GetString(PSNS.Ns0000.IDS_SAVE.LocalName), StringComparison.CurrentCulture))
                        {
                            command.IsEnabled = checkStatus.Item1;
                        }
                    }
                }

                OnPropertyChanged("CustomPresetName");
                OnPropertyChanged("ErrorMessage");
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }

            set
            {
                _ErrorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// The setter raises no change notification, so views are not told when the list is
        /// replaced; the list only feeds the name validation.
        /// </summary>
        public ObservableCollection<IPresetModel> PresetsVM
        {
            get
            {
                return _PresetsVM;
            }

            set
            {
                _PresetsVM = value;
            }
        }

        public string Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        public int MaxLength_NameTextBox
        {
            get
            {
                return _MaxLength_NameTextBox;
            }
        }


        public ObservableCollection<ISummaryItem> PresetSummaryList
        {
            get
            {
                return _PresetSummaryList;
            }
        }


        #endregion
        /// <summary>
        /// Sets the dependencies, the title and six automation IDs built with
        /// ViewModelType.Component. PresetsVM stays null here, so CustomPresetName edits are not
        /// validated until a preset list is supplied.
        /// </summary>
        public UIPresetPopupVM(
            ICompositionModel compositionModel,
            IComponentViewModelDictionary componentViewModelDictionary,
            IPrintTicketMaker printTicketMaker,
            IGPDStringDictionary gpdStringDictionary,
            IValidationHelper validationHelper,
            IPSALogger logger,
            IStringWrapper stringWrapper
            )
        {
            _compositionModel = compositionModel;
            _gpdStringDictionary = gpdStringDictionary;
            _componentViewModelDictionary = componentViewModelDictionary;
            _printTicketMaker = printTicketMaker;
            _log = logger;
            _string = stringWrapper;
            this._validationHelper = validationHelper;
            Title = gpdStringDictionary.GetString("IDS_PRESET");
            _IdsPresetNameAutomationId = CreateAutomationID(ViewModelType.Component, "IdsPresetName");
            _PresetNameAutomationId = CreateAutomationID(ViewModelType.Component, "PresetName");
            _CustomPresetNameAutomationId = CreateAutomationID(ViewModelType.Component, "CustomPresetName");
            _PresetErrorMessageAutomationId = CreateAutomationID(ViewModelType.Component, "PresetErrorMessage");
            _IdsPresetOptionsAutomationId = CreateAutomationID(ViewModelType.Component, "IdsPresetOptions");
            _PresetOptionsAutomationId = CreateAutomationID(ViewModelType.Component, "PresetOptions");

        }

        /// <summary>
        /// currentPreset must not be null, since its DisplayName is read. InitSaveAsList runs last
        /// and relies on the component dictionary and ticket maker set by the chained constructor.
        /// </summary>
        public UIPresetPopupVM(
            ICompositionModel compositionModel,
            IComponentViewModelDictionary componentViewModelDictionary,
            IPrintTicketMaker printTicketMaker,
            IGPDStringDictionary gpdStringDictionary,
            IValidationHelper validationHelper,
            IPSALogger logger,
            ObservableCollection<IPresetModel> presetVMs,
            IPresetModel defaultPreset,
            IPresetModel currentPreset,
            IStringWrapper stringWrapper
            ) : this(compositionModel, componentViewModelDictionary, printTicketMaker, gpdStringDictionary, validationHelper, logger, stringWrapper)
        {
            PresetsVM = presetVMs;
            PresetName = currentPreset.DisplayName;
            InitSaveAsList(defaultPreset);
        }

        #region Public Methods
        /// <summary>
        /// Replaces the preset list and the displayed name but leaves NewPresetXElement and
        /// PresetSummaryList as they were; InitSaveAsList regenerates those two.
        /// </summary>
        public void UpdatePopupVMFields(ObservableCollection<IPresetModel> presetVMs, IPresetModel defaultPreset, IPresetModel currentPreset)
        {
            PresetsVM = presetVMs;
            PresetName = currentPreset.DisplayName;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds the summary in dictionary enumeration order: each component's own summary, then
        /// those of its more options.
        /// </summary>
        private void InitSavePresetSummaryList()
        {
            _PresetSummaryList.Clear();
            // Components whose AutomationID is listed in
            // StringConstant.PresetDiscardedFeaturesParams never appear in the summary, whether
            // they are visible or not.
            List<IComponentViewModel> visibleComponents = _componentViewModelDictionary.Dictionary.Values.Where(z => !StringConstant.PresetDiscardedFeaturesParams.Contains(z.AutomationID)).ToList();

            foreach (var viewmodel in visibleComponents)
            {
                // A component is added only if it is visible and its summary has at least one
                // value; an empty summary is skipped.
                if (viewmodel != null && viewmodel.IsVisible && viewmodel.SavePresetSummary.Values.Count > 0)
                {
                    _PresetSummaryList.Add(viewmodel.SavePresetSummary);
                }

                // More options are judged on their own visibility and values, so one can be listed
                // even when its parent component is hidden.
                if (viewmodel is IHasMoreOption)
                {
                    IHasMoreOption vm = (viewmodel as IHasMoreOption);
                    if (vm.MoreOptions.Count > 0)
                    {
                        foreach (var moreOption in vm.MoreOptions)
                        {
                            if (moreOption.IsVisible && moreOption.SavePresetSummary.Values.Count > 0)
                            {
                                _PresetSummaryList.Add(moreOption.SavePresetSummary);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Generates a fresh ticket with GenerateTicket(false), rebuilds the summary and stores the
        /// ticket as NewPresetXElement, so each call discards the earlier ticket and summary.
        /// </summary>
        public void InitSaveAsList(IPresetModel defaultPreset)
        {
            var tempTicket = _printTicketMaker.GenerateTicket(false);

            InitSavePresetSummaryList();

            NewPresetXElement = tempTicket;
            // Removes direct children of the ticket root whose name attribute contains the local
            // name of PSNS.Ns0000.PageDevmodeSnapshot, compared under the current culture; nested
            // elements are not searched. Because containment is tested, a name that adds a prefix
            // or suffix to that local name also matches. Children without a name attribute are
            // kept. The Remove extension copies the matches before detaching them, so removing
            // while filtering is allowed.
            NewPresetXElement.Elements().Where(x => x.Attribute("name") != null && _string.Contains(x.Attribute("name").Value, PSNS.Ns0000.PageDevmodeSnapshot.LocalName, StringComparison.CurrentCulture)).Remove();
        }



        #endregion
    }

}
