/*
 * Presents the millimeters-or-inches preference as one combo-style settings component backed by
 * ISettingsPopupModel.IsMM. A private feature part holds two fixed options built from localized
 * strings, with index 0 meaning millimeters and index 1 inches. The constructor subscribes to that
 * part's SelectionChanged before setting the initial selection, and each later selection writes
 * IsMM back to the settings model. The change, save and detail summaries each reuse one summary
 * item, which is cleared and refilled with the selected option's display name on every read. Most
 * members tied to print tickets, constraints or schema models return null, false or do nothing.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <summary>
    /// UI COnfiguration for the Settings
    /// </summary>
    /// <seealso cref="IXVEVO.PSA.V4.Shared.ViewModel.Components.ComponentViewModel" />
    /// <seealso cref="ISimpleComboComponentVM" />
    public sealed class UnitsPreferenceComponentVM
        : ComponentViewModel, ISimpleComboComponentVM, ISummarizable, IHasMoreOption
    {
        #region Private Classes

        /// <summary>
        /// A minimal feature part that only supports choosing between the two unit options; it has
        /// no print ticket, schema model or constraint data behind it.
        /// </summary>
        private class UnitsPartViewModel
            : ViewModelBase, Parts.Interfaces.IFeaturePartViewModel
        {
            #region Private Fields

            private readonly ObservableCollection<Parts.Interfaces.IOptionPartViewModel> _items;
            private Parts.Interfaces.IOptionPartViewModel _selectedItem;

            #endregion Private Fields

            #region Public Constructors

            public UnitsPartViewModel(Shared.Model.Interfaces.IGPDStringDictionary gpdStringDictionary, RalbeTia.IPSALogger log)
            {
                // Order matters: the constructor and Part_SelectionChanged treat Items[0] as
                // millimeters and Items[1] as inches.
                _items = new ObservableCollection<Parts.Interfaces.IOptionPartViewModel>
                {
                    new UnitOptionViewModel(gpdStringDictionary.GetString("IDS_UNIT_MILIMETERS")),
                    new UnitOptionViewModel(gpdStringDictionary.GetString("IDS_UNIT_INCHES"))
                };
            }

            #endregion Public Constructors

            #region Public Events

            public event Parts.Interfaces.SelectionChangedEventHandler SelectionChanged;

            public event Parts.Interfaces.ItemsChangedEventHandler ItemsChanged;

            #endregion Public Events

            #region Public Properties

            public bool IsVisible { get; set; } = true;
            public bool IsEnabled { get; set; } = true;
            public bool IsSupported { get; set; } = true;
            public bool IsEnabledWithinFeature { get; set; } = true;
            /// <summary>
            /// The setter discards whatever is assigned, so the two-option list cannot be replaced
            /// through this property.
            /// </summary>
            public ObservableCollection<Parts.Interfaces.IOptionPartViewModel> Items { get => _items; set { } }

            public Parts.Interfaces.IOptionPartViewModel SelectedItem
            {
                get => _selectedItem;
                set
                {
                    // Compares by reference. Assigning the option that is already selected does
                    // nothing, so no events fire and IsMM is not rewritten. Assigning null while
                    // an option is selected does fire, and handlers receive null.
                    if (!ReferenceEquals(_selectedItem, value))
                    {
                        _selectedItem = value;
                        OnPropertyChanged(nameof(SelectedItem));
                        // Raised after the field is updated, so handlers that read SelectedItem
                        // see the new option.
                        SelectionChanged?.Invoke(this, value);
                    }
                }
            }

            public bool IsLocked { get; set; }
            public string DisplayName { get; set; }
            public string AutomationID { get; set; }

            public XName Name => null;

            public XElement CurrentTicket => null;

            public Parts.Interfaces.IOptionPartViewModel InitialValue => null;

            public bool IsAppliedToTIcket { get; set; }

            public ObservableCollection<Parts.Interfaces.IOptionPartViewModel> CompleteItems { get; set; }

            public PrintSchema.Utils.XNameDictionary<Parts.Interfaces.IFeaturePartViewModel> SubFeatures => null;

            public string ConstraintMessageBoxName => null;

            public PrintSchema.Interfaces.IFeatureModel Model => null;

            public bool IsConstraintMessageVisible => false;

            public bool IsConstraintMessageVisibleChecked { get; set; }

            public bool IsApplicationConstraint => false;

            public ObservableCollection<string> ConstraintTargets { get; set; }

            public ObservableCollection<string> ConstraintSources { get; set; }

            public string LfpConstraintSources => null;

            public bool IsLfpConstraintMsgVisible { get; set; }

            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// This method and the item-changing methods below have empty bodies, so the option
            /// list stays as the constructor built it.
            /// </summary>
            public void SetInitialValue()
            {
            }

            public void NotifyItemsChanged()
            {
            }

            public void RemoveItem(Parts.Interfaces.IOptionPartViewModel item)
            {
            }

            public void ForceItemsChange(ObservableCollection<Parts.Interfaces.IOptionPartViewModel> newOptions) { }

            public void ForceItemSourceChange(ObservableCollection<Parts.Interfaces.IOptionPartViewModel> newOptions, Parts.Interfaces.IOptionPartViewModel newSelectedItem)
            {

            }

            #endregion Public Methods
        }

        /// <summary>
        /// A display-only option that carries just a localized name; Name, Model and DeleteCommand
        /// are always null.
        /// </summary>
        private class UnitOptionViewModel
            : ViewModelBase, Parts.Interfaces.IOptionPartViewModel
        {
            #region Public Constructors

            public UnitOptionViewModel(string displayName)
            {
                DisplayName = displayName;
            }

            #endregion Public Constructors

            #region Public Events

            #pragma warning disable 67 //SA WORKAROUND -- Eventhandler is never used.
            /// <summary>
            /// These events are declared only to satisfy the interface and are never raised here.
            /// </summary>
            public event Parts.Interfaces.WarningLevelChangedEventHandler WarningLevelChanged;
            public event Parts.Interfaces.DeleteOptionPartViewModel DeleteOptionEvent;
            #pragma warning restore 67
            #endregion Public Events

            #region Public Properties
            public bool IsEnabled { get; set; } = true;
            public bool IsVisible { get; set; } = true;
            public bool IsSupported { get; set; } = true;
            public string DisplayName { get; set; }
            public string AutomationID { get; set; }

            public XName Name => null;

            public bool IsLocked { get; set; }
            public bool IsCategory { get; set; }
            public bool IsTranslated { get; set; }
            public bool IsDropdownOpen { get; set; }
            public bool IsTreeViewPadding => false;
            public Shared.Model.Constraints.ConstraintSet.WarningLevelType WarningLevel { get; set; }
            public bool CanDelete { get; set; }
            public ICommand DeleteCommand => null;
            public string DeleteAutomationID => null;

            public PrintSchema.Interfaces.IOptionModel Model => null;

            #endregion Public Properties
        }

        #endregion Private Classes

        #region Private Fields

        private readonly ISettingsPopupModel _settingsPopupModel;
        private readonly IPresetManager _presetManager;
        private readonly Interface.ISummaryItem _DetailSummaryItem;
        private readonly Interface.ISummaryItem _ChangeSummaryItem;
        private readonly Interface.ISummaryItem _SaveSummaryItem;
        private UnitsPartViewModel _part;
        private string _description;

        #endregion Private Fields

        #region Public Constructors

        public UnitsPreferenceComponentVM(string groupname, ISettingsPopupModel settingsPopupModel,
            IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, RalbeTia.IPSALogger log, PelbeVex.Wrappers.Interfaces.IStringWrapper stringWrapper)
            : base(groupname, gpdStringDictionary, log, stringWrapper)
        {
            // Must be non-null because it is read a few lines below and again in
            // Part_SelectionChanged; presetManager is stored without a check.
            _settingsPopupModel = settingsPopupModel ?? throw new ArgumentNullException(nameof(settingsPopupModel));
            _presetManager = presetManager;
            _AutomationID = CreateAutomationID(ViewModelType.Component, "UnitsPreference");
            _DisplayName = _gpdStringDictionary.GetString("IDS_UNITS");
            _part = new UnitsPreferenceComponentVM.UnitsPartViewModel(gpdStringDictionary, log);
            // Subscribing before the first assignment means the initial selection also runs
            // Part_SelectionChanged. For example, if IsMM is true, Items[0] is selected and the
            // handler writes IsMM = true again, leaving the value unchanged.
            _part.SelectionChanged += Part_SelectionChanged;
            _part.SelectedItem = (_settingsPopupModel.IsMM ? _part.Items[0] : _part.Items[1]);
            // Three separate summary items, so refilling one summary does not overwrite the values
            // of another.
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        }

        #endregion Public Constructors

        #region Public Properties

        public Parts.Interfaces.IFeaturePartViewModel Part
        {
            get => _part;
            // The as cast turns any part that is not a UnitsPartViewModel into null.
            set
            { _part = value as UnitsPartViewModel; OnPropertyChanged(nameof(Part)); }
        }

        public string Description { get => _description; set { _description = value; OnPropertyChanged(nameof(Description)); } }

        public override bool IsVisible
        {
            // Visible when the part is visible, or when there is no part, and the group has not
            // hidden it. The setter stores nothing; it only raises PropertyChanged so bindings
            // read the computed value again.
            get => (_part?.IsVisible ?? true) && !_IsHiddenByGroup;
            set {OnPropertyChanged(nameof(IsVisible));}
        }

        public ICommand MoreOptionButtonClicked => null;

        public List<IComponentViewModel> MoreOptions
        {
            get
            {
                // A new empty list on every read, so this component never offers extra options.
                return new List<IComponentViewModel>();
            }
        }

        public override Interface.ISummaryItem ChangeSummary
        {
            get
            {
                // Clearing first leaves exactly one value: the selected option's name, or an empty
                // string when nothing is selected.
                _ChangeSummaryItem.Values.Clear();
                _ChangeSummaryItem.Values.Add(_part.SelectedItem?.DisplayName ?? string.Empty);
                return _ChangeSummaryItem;
            }
        }

        public override Interface.ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                _SaveSummaryItem.Values.Add(_part.SelectedItem?.DisplayName ?? string.Empty);
                return _SaveSummaryItem;
            }
        }
        #endregion Public Properties

        #region Private Methods

        private void Part_SelectionChanged(object sender, Parts.Interfaces.IOptionPartViewModel newvalue)
        {
            // Compares by reference against the first option. Selecting inches (Items[1]), or
            // null, sets IsMM to false.
            _settingsPopupModel.IsMM = _part.SelectedItem == _part.Items[0];
        }

        #endregion Private Methods

        #region Public Methods

        public void Initialize(Interface.IPresetViewModel presetViewModel)
        {
            // Only stores the preset view model in the inherited field; nothing else is set up
            // here.
            _presetViewModel = presetViewModel;
        }

        public override Interface.ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();
            // The preset argument is not read, so the detail summary always shows the current
            // selection rather than a value taken from the given preset.
            _DetailSummaryItem.Values.Add(_part.SelectedItem?.DisplayName ?? string.Empty);
            return _DetailSummaryItem;
        }
        #endregion Public Methods
    }
}
