namespace IXVEVO.PSA.V4.DCALib.ViewModel.Components
{
    using PelbeVex.Wrappers.Interfaces;
    using IXVEVO.PSA.PrintSchema;
    using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using System;
    using System.Linq;
    using RalbeTia;
    using IXVEVO.PSA.V4.Shared.ViewModel;
    using System.Xml.Linq;

    /// <summary>
    /// Manages simple switches UI components that have no interactions
    /// with other UI components.
    /// </summary>
    public class ActivatePdfPasstroughComponentVM : ComponentViewModel, IActivatePdfPasstroughComponentVM
    {
        /// <summary>
        /// _Name is the print capabilities feature key, used to find the feature and its true-value
        /// option name.
        /// </summary>
        private readonly XName _Name;
        private IOptionPartViewModel _FalseItem;
        private bool _IsChecked;
        private IFeaturePartViewModel _Part;
        private IOptionPartViewModel _TrueItem;
        private readonly IPresetManager _presetManager;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;
        private bool _IsPdfPassthroughWarningMessageVisible;
        private readonly bool _isPasstroughApp;


        /// <summary>
        /// Initializes a new <see cref="ActivatePdfPasstroughComponentVM"/> class.
        /// </summary>
        /// <param name="groupname">The <see cref="ComponentGroup"/> to which this component belongs.</param>
        /// <param name="name">The XML node name that holds the user selection in the print capabilities.</param>
        /// <param name="compositionModel">The device capabilities.</param>
        /// <param name="presetManager">The preset manager used to compare the selection with the default preset.</param>
        /// <param name="gpdStringDictionary">The lookup table for the GPD entries.</param>
        /// <param name="log">The logging service.</param>
        /// <param name="trueValueDictionary">The Ui boolean value name dictionary for true state.</param>
        /// <param name="stringWrapper"></param>
        /// <param name="isPasstroughApp">Indicates whether the PDF passthrough warning message may be shown depending on the host application</param>
        public ActivatePdfPasstroughComponentVM(
            string groupname,
            XName name,
            ICompositionModel compositionModel,
            IPresetManager presetManager,
            IGPDStringDictionary gpdStringDictionary,
            IPSALogger log,
            IXVEVO.PSA.PrintSchema.IPrintSchemaBooleanTrueValueDictionary trueValueDictionary,
            IStringWrapper stringWrapper,bool isPasstroughApp):
            base(groupname, gpdStringDictionary, log, stringWrapper) 
        {
            _presetManager = presetManager;
            _Name = name ?? throw new ArgumentNullException(nameof(name));

            // The indexer throws if the feature is missing from the dictionary.
            Part = compositionModel.DicPartViewModel.FeatureDictionary[_Name];
            XName trueValueName = trueValueDictionary.GetTrueValueName(name);
            _isPasstroughApp = isPasstroughApp;

            // A switch needs at least two options and a known true value; otherwise the feature is
            // hidden and TrueItem and FalseItem stay null.
            if (Part.Items.Count > 1 && trueValueName != null)
            {
                TrueItem = Part.Items.FirstOrDefault(x => x.Name == trueValueName);
                // FalseItem is the first option that is not the true value; any further options
                // are never selected by the switch.
                FalseItem = Part.Items.First(x => x.Name != trueValueName);
                if (TrueItem == null)
                {
                    Part.IsVisible = false;
                }
            }
            else
            {
                Part.IsVisible = false;
            }

            // Subscribed even when the feature is hidden, so IsChecked keeps following external
            // selection changes.
            Part.SelectionChanged += Part_SelectionChanged;

            // The warning handlers dereference TrueItem and FalseItem, so they are wired only when
            // the switch was set up above.
            if (Part.IsVisible)
            {
                TrueItem.WarningLevelChanged += Option_WarningLevelChanged;
                FalseItem.WarningLevelChanged += Option_WarningLevelChanged;
                _IsPdfPassthroughWarningMessageVisible = false;
                PdfPassthroughDisplayInfo = gpdStringDictionary.GetString("IDS_PDF_Passthrough_INFO");
                PdfPassthroughWarningMessage = gpdStringDictionary.GetString("IDS_PDF_Passthrough_WARNING");
                // The feature is written to the ticket only when the switch is usable.
                Part.IsAppliedToTIcket = true;

            }

            OnPropertyChanged(nameof(IsChecked));

            _AutomationID = CreateAutomationID(ViewModelType.Component, Part.Name.LocalName);
            _DisplayName = Part?.DisplayName;

            _DetailSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
        }

        /// <summary>
        /// Gets or sets the "false" print option.
        /// </summary>
        public IOptionPartViewModel FalseItem
        {
            get
            {
                return _FalseItem;
            }

            set
            {
                _FalseItem = value;
                OnPropertyChanged(nameof(FalseItem));
            }
        }

        /// <summary>
        /// Gets or sets the "IsChecked" property to be data bound to the switch.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                // Derived from the selected option, not from _IsChecked, so it matches the feature
                // even when the selection is changed elsewhere.
                return Part.SelectedItem == TrueItem;
            }
            set
            {
                _IsChecked = value;
                // Setting the selection raises SelectionChanged, which sets IsChecked again; that
                // repeated call assigns the same item.
                Part.SelectedItem = _IsChecked ? TrueItem : FalseItem;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public string PdfPassthroughDisplayInfo
        {
            get; private set;
        }

        public string PdfPassthroughWarningMessage
        {
            get; private set;
        }

        public bool PdfPassthroughWarningMessageVisible
        {
            get
            {
                // The warning shows only when the host application allows it, whatever value the
                // setter stored.
                return _IsPdfPassthroughWarningMessageVisible && _isPasstroughApp;
            }
            set
            {
                _IsPdfPassthroughWarningMessageVisible = value;
                OnPropertyChanged(nameof(PdfPassthroughWarningMessageVisible));
            }
        }
       

        /// <summary>
        /// Gets or sets the "true" print option.
        /// </summary>
        public IOptionPartViewModel TrueItem
        {
            get
            {
                return _TrueItem;
            }

            set
            {
                _TrueItem = value;
                OnPropertyChanged(nameof(TrueItem));
            }
        }

        /// <exclude/>
        /// <summary>
        /// Gets or sets the feature for the true and false print options.
        /// </summary>
        public IFeaturePartViewModel Part
        {
            get
            {
                return _Part;
            }
            set
            {
                _Part = value;
            }
        }

       
        /// <summary>
        /// Shows this UI component when its feature is visible and it is not hidden by its group.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                // Visibility follows the feature; the setter only raises a notification and stores
                // nothing.
                return _Part.IsVisible && !_IsHiddenByGroup;
            }

            set
            {
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>
        /// Gets the currently changed item of this screen component.  The summary
        /// values are empty if the user has not changed the selection.
        /// </summary>
        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                // Compared by reference with the initial option; unchanged gives an empty summary.
                if (Part.InitialValue != Part.SelectedItem)
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _ChangeSummaryItem;
            }
        }

        /// <summary>
        /// Gets the data for display on the 'Save Your Changes' summary table.
        /// </summary>
        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // Compared by name, ignoring case, against the first option stored for this
                // feature in the default preset; a missing default preset or feature gives an
                // empty summary.
                if (_presetManager.DefaultPresetCopy != null &&
                    _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                    !_stringWrapper.Equals(_stringWrapper.ToLowerInvariant(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.ToString()),
                                           _stringWrapper.ToLowerInvariant(Part.SelectedItem.Name.ToString()), StringComparison.CurrentCulture))
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }

                return _SaveSummaryItem;
            }
        }

        /// <summary>
        /// Implements the logic when the user selects a different item for this screen component.
        /// </summary>
        /// <param name="sender">The IFeaturePartViewModel that generated the event.</param>
        /// <param name="newValue">The newly selected value.</param>
        private void Part_SelectionChanged(
            object sender,
            IOptionPartViewModel newValue)
        {
            if (TrueItem != null && FalseItem != null && (newValue == TrueItem || newValue == FalseItem))
                IsChecked = (newValue == TrueItem);//always set IsChecked to sync with Part.SelectedItem changed
            else
                OnPropertyChanged(nameof(IsChecked));
            // The warning shows only when the selection moves away from the initial value, and
            // stays unchanged if no initial value exists.
            if (Part.InitialValue != null)
                PdfPassthroughWarningMessageVisible = newValue != Part.InitialValue;
            NotifySummaryChanged(this);
        }

        /// <summary>
        /// Implements the logic when the corresponding option warning level changes.
        /// </summary>
        /// <param name="sender">The <see cref="IOptionPartViewModel"/> whose warning level changed.</param>
        /// <param name="newValue">The new warning level.</param>
        private void Option_WarningLevelChanged(
            object sender,
            Shared.Model.Constraints.ConstraintSet.WarningLevelType newValue)
        {
            // If either option is disabled by a constraint, the whole switch is disabled, because
            // flipping it would select the other option.
            if (TrueItem.WarningLevel == Shared.Model.Constraints.ConstraintSet.WarningLevelType.Disable
                || FalseItem.WarningLevel == Shared.Model.Constraints.ConstraintSet.WarningLevelType.Disable)
            {
                Part.IsEnabled = false;
            }
            else 
            {
                Part.IsEnabled = true;
            }
        }

        /// <summary>
        /// Gets the data for display on the 'Detail Preset' summary table.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            //Returns category ISummaryItem.Values with the Print Schema name when the name saved in preset and the default preset dont match else returns empty.
            _DetailSummaryItem.Values.Clear();
            // A missing DefaultPresetCopy gives an empty summary, as in
            // SavePresetSummary.
            if (_presetManager.DefaultPresetCopy != null &&
                _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name) &&
                _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
            {
                var selectedPresetItem = Part.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
                // A preset option name that matches none of this feature's items adds nothing.
                if (selectedPresetItem != null)
                {
                    _DetailSummaryItem.Values.Add(selectedPresetItem.DisplayName);
                }
            }
            return _DetailSummaryItem;
        }
    }
}
