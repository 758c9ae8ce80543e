/*
 * Presents a two-option print feature as one checkbox for deleting a stored job. It appears only
 * when the job-storage feature offers the private secure IPP option. The constructor looks up both
 * feature parts by name in the composition model's feature dictionary. It takes the option
 * matching the boolean true-value name as TrueItem and the first other option as FalseItem, and
 * subscribes to selection and warning events only while the part stays visible. IsChecked is read
 * from the part's selected item, so selections made elsewhere reach bindings through
 * Part_SelectionChanged. Three summary items are created once and refilled on each read: against
 * the part's initial value, against the default preset, and against a given preset.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    using IXVEVO.PSA.PrintSchema.Interfaces;
    using static IXVEVO.PSA.V4.Shared.Model.Constraints.ConstraintSet;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using RalbeTia;
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using PelbeVex.Wrappers.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using IXVEVO.PSA.PrintSchema;


    /// <summary>
    /// A component view model that can be changed by a Job Delete and Job storage.
    /// </summary>
    public sealed class JobStorageDeleteComponentVM : ComponentViewModel, IJobStorageDeleteComponentVM
    {
        #region Private member variables
        private readonly XName _Name;
        private readonly XName _JobStorageFeatureName;
        private IOptionPartViewModel _FalseItem;
        private bool _IsChecked;
        private IFeaturePartViewModel _Part;
        private readonly IFeaturePartViewModel _JobStoragePart;
        private IOptionPartViewModel _TrueItem;
        private readonly IPresetManager _presetManager;
        private readonly ICompositionModel _compositionModel;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="JobStorageDeleteComponentVM" ClassType="ComponentViewModel" /> class.
        /// </summary>
        /// <param name="groupname">The group-name this component belongs to.</param>
        /// <param name="name">The xml-name for this component.</param>
        /// <param name="jobStorageFeatureName">The xml-name for the jobstorage</param>
        /// <param name="compositionModel">The composition model for this component.</param>
        /// <param name="presetManager">The preset manager manages the defaut settings.</param>
        /// <param name="gpdStringDictionary"><see cref="IGPDStringDictionary"/> Object</param>
        /// <param name="log"><see cref="IPSALogger"/> log object</param>
        /// <param name="trueValueDictionary">Dictionary to get the truevalue</param>
        /// <param name="stringWrapper"><see cref="IStringWrapper"/> Object</param>
        public JobStorageDeleteComponentVM(string? groupname, XName name, XName jobStorageFeatureName, ICompositionModel compositionModel,
         IPresetManager? presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger log, IPrintSchemaBooleanTrueValueDictionary trueValueDictionary, IStringWrapper stringWrapper)
           : base(groupname, gpdStringDictionary, log, stringWrapper)
        {
            _presetManager = presetManager!;
            _compositionModel = compositionModel;
            _Name = name ?? throw new ArgumentNullException(nameof(name));
            _JobStorageFeatureName = jobStorageFeatureName ?? throw new ArgumentNullException(nameof(jobStorageFeatureName));
            //Initialize the component when in the dictionary
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(_Name) && _compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(_JobStorageFeatureName))
            {
                Part = _compositionModel.DicPartViewModel.FeatureDictionary[_Name];
                _JobStoragePart = _compositionModel.DicPartViewModel.FeatureDictionary[_JobStorageFeatureName];
                // The true-value dictionary maps the feature name to the option name that means
                // true for this feature.
                XName trueValueName = trueValueDictionary.GetTrueValueName(name!);
                // A single option cannot form a toggle, so the part is hidden when it has one item
                // or when no true-value name is known.
                if (Part.Items.Count > 1 && (trueValueName != null))
                {
                    //Job delete feature can contain base class(PRSecureIpp) as well as element class(JobFinisherDestinationSelectType-AutoStapleOff)
                    TrueItem = Part.Items.FirstOrDefault(x => x.Name == trueValueName);
                    // FalseItem takes the first option whose name differs; for example, items
                    // [Off, On] with true name On give FalseItem Off and TrueItem On.
                    FalseItem = Part.Items.First(x => x.Name != trueValueName);
                    // No option carries the true name, so checking the box could not select
                    // anything and the part is hidden.
                    if (TrueItem == null)
                    {
                        Part.IsVisible = false;
                    }
                }
                else
                {
                    Part.IsVisible = false;
                }
                // Visibility is narrowed further: even a valid toggle stays hidden unless the
                // job-storage part offers the private secure IPP option.
                Part.IsVisible = Part.IsVisible && _JobStoragePart.Items.Any(x => x.Name.Equals(PSNS.Ns0000.JobStoragePrivateSecureIpp));
                // Handlers are attached only for a visible part, because only then are TrueItem
                // and FalseItem both known to be set; the warning handler dereferences both.
                if (Part.IsVisible)
                {
                    Part.SelectionChanged += this.Part_SelectionChanged;
                    TrueItem.WarningLevelChanged += this.Option_WarningLevelChanged;
                    FalseItem.WarningLevelChanged += this.Option_WarningLevelChanged;
                }

                // Lets bindings read the initial checked state from the part's current selection.
                this.OnPropertyChanged("IsChecked");
            }
            else
            {
                // Part is left null here; IsChecked's getter then reports false.
                Part = null;
            }
            // Automation ID and display name are fixed strings set whether or not the parts were
            // found, so the summary items always get a title.
            this._AutomationID = CreateAutomationID(ViewModelType.Component, "JobStorageDelete");
            this._DisplayName = _gpdStringDictionary.GetString("IDS_JS_DELETE_TOGGLE");
            this._DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            this._SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            this._ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        }

        #endregion  Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the option that is shown when the value in the Option Part is false.
        /// </summary>
        public IOptionPartViewModel FalseItem
        {
            get
            {
                return this._FalseItem;
            }

            set
            {
                this._FalseItem = value;
                this.OnPropertyChanged("FalseItem");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                // Derived from the selected option rather than _IsChecked, so it stays true to
                // selections made directly on the part.
                return this.Part != null && this.Part.SelectedItem == this.TrueItem;
            }

            set
            {
                this._IsChecked = value;
                // The flag is stored and the notification raised even when nothing can be
                // selected; the getter still reports from Part.
                if (this.Part != null && this.TrueItem != null && this.FalseItem != null)
                {
                    // True selects TrueItem and false selects FalseItem on the underlying part.
                    this.Part.SelectedItem = this._IsChecked ? this.TrueItem : this.FalseItem;
                }

                this.OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Gets or sets the option that is shown when the value in the Option Part is true.
        /// </summary>
        public IOptionPartViewModel TrueItem
        {
            get
            {
                return this._TrueItem;
            }

            set
            {
                this._TrueItem = value;
                this.OnPropertyChanged("TrueItem");
            }
        }

        /// <summary>
        /// Gets or sets the part.
        /// </summary>
        public IFeaturePartViewModel Part
        {
            get
            {
                return this._Part;
            }

            set
            {
                this._Part = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                // Either part is null when its feature was missing from the dictionary at
                // construction.
                if (this._Part == null || this._JobStoragePart == null)
                {
                    return false;
                }

                // All three must hold: the delete part is visible, the job-storage part is
                // visible, and the group does not hide this component.
                return this._Part.IsVisible && this._JobStoragePart.IsVisible && !this._IsHiddenByGroup;
            }

            set
            {
                // The value is ignored; the setter only raises the notification so bindings read
                // the getter again.
                this.OnPropertyChanged("IsVisible");
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                // The same instance is reused and cleared on each read, so a caller holding it
                // sees the latest contents.
                _ChangeSummaryItem.Values.Clear();
                // An entry is added only when the selection differs from the part's initial value,
                // compared by reference.
                if ((Part != null) && (Part!.InitialValue != Part.SelectedItem))
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem!.DisplayName);
                }

                return _ChangeSummaryItem;
            }

        }
        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // The default preset's first option name and the selected option name are
                // lowercased with the invariant culture before comparing, so names differing only
                // in case count as equal and add no entry.
                if (Part != null &&  (_presetManager.DefaultPresetCopy != null) && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && !_stringWrapper.Equals(_stringWrapper.ToLowerInvariant(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.ToString()) , _stringWrapper.ToLowerInvariant(Part.SelectedItem!.Name.ToString()), StringComparison.CurrentCulture))
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem!.DisplayName);
                }

                return _SaveSummaryItem;
            }
        }
        #endregion Public properties

        #region Event Handlers
        private void Part_SelectionChanged(object sender, IOptionPartViewModel newValue)
        {
            // Only the toggle's own options update IsChecked; any other selected option just
            // refreshes the binding, whose getter then reports false.
            if (newValue == this.TrueItem || newValue == this.FalseItem)
            {
                // Goes through the IsChecked setter, which assigns the matching item back to
                // Part.SelectedItem and raises the notification.
                this.IsChecked = newValue == this.TrueItem;
            }
            else
            {
                this.OnPropertyChanged("IsChecked");
            }
            // The summary is notified for every selection change, whichever branch ran.
            NotifySummaryChanged(this);
        }

        private void Option_WarningLevelChanged(object sender, WarningLevelType newValue)
        {
            // The part is disabled if either option is disabled, because the toggle cannot offer
            // one side alone; it is enabled again once neither is.
            if (TrueItem.WarningLevel == WarningLevelType.Disable || FalseItem.WarningLevel == WarningLevelType.Disable)
            {
                this.Part.IsEnabled = false;
            }
            else
            {
                this.Part.IsEnabled = true;
            }
        }
        #endregion Event Handlers

        #region Publix Methods

        /// <summary>
        /// Stores the preset view model in the base field; no other member of this class reads it.
        /// </summary>
        public void Initialize(IPresetViewModel presetViewModel)
        {
            this._presetViewModel = presetViewModel;
        }
        #endregion

        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();
            // Both the default preset and the given preset must contain this feature before their
            // first options can be compared.
            if (Part != null && (_presetManager.DefaultPresetCopy != null) && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name))
            {
                if (_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
                {
                    // The display name comes from the part's own matching option; if the preset
                    // names an option the part does not offer, nothing is added.
                    var jsVM = Part?.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
                    if (jsVM != null)
                        _DetailSummaryItem.Values.Add(jsVM.DisplayName!);
                }
            }
            return _DetailSummaryItem;
        }
    }
}
