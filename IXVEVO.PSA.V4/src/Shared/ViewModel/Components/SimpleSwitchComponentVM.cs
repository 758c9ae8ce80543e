/*
 * Presents a feature with several options as an on/off switch. The constructor looks the feature
 * part up by name. It takes the option whose name the true-value dictionary gives for this feature
 * as the on item, and the first option with another name as the off item. It hides the part when
 * there is no true name, fewer than two options, or no option with that name. IsChecked reports
 * whether the part's selection is the on item and, when written, selects the on or off item, while
 * the part's selection changes feed back into IsChecked. Warning level changes of either item
 * enable or disable the whole part.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using IXVEVO.PSA.PrintSchema;
    using IXVEVO.PSA.PrintSchema.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using static IXVEVO.PSA.V4.Shared.Model.Constraints.ConstraintSet;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using RalbeTia;
    using PelbeVex.Wrappers.Interfaces;

    public sealed class SimpleSwitchComponentVM : ComponentViewModel, ISimpleSwitchComponentVM
    {
        private readonly XName _Name;

        /// <summary>
        /// Set only in the constructor; stays null when the constructor takes the hiding branch for
        /// a missing true name or a missing second option.
        /// </summary>
        private IOptionPartViewModel _FalseItem;

        private bool _IsChecked;

        private IFeaturePartViewModel _Part;

        /// <summary>
        /// Null when no option has the true name, or when the constructor takes the hiding branch.
        /// </summary>
        private IOptionPartViewModel _TrueItem;
        private readonly IPresetManager _presetManager;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;

        public SimpleSwitchComponentVM(string groupname, XName name, ICompositionModel compositionModel, IPresetManager presetManager,
                                         IGPDStringDictionary gpdStringDictionary, IPSALogger log,IPrintSchemaBooleanTrueValueDictionary trueValueDictionary,IStringWrapper stringWrapper)
                                    : base(groupname, gpdStringDictionary, log,stringWrapper)
        {
           
            {
                this._presetManager = presetManager;
                this._Name = name ?? throw new ArgumentNullException(nameof(name));
                this.Part = compositionModel.DicPartViewModel.FeatureDictionary[this._Name];

                // Asked with the feature name; a null answer sends the constructor to the hiding
                // branch.
                var trueValueName = trueValueDictionary.GetTrueValueName(name);

                //The feature options number should be at least two for narrowing the search scope
                if(this.Part.Items.Count > 1 && trueValueName != null)
                {
                    // If no option has the true name the feature is hidden. FalseItem is simply the first
                    // option with any other name, so features with more than two options map "off"
                    // to that single option.
                    this.TrueItem = this.Part.Items.FirstOrDefault(x => x.Name == trueValueName);
                    this.FalseItem = this.Part.Items.First(x => x.Name != trueValueName);
                    if (this.TrueItem == null)
                    {
                        // No option carries the true name, so there is nothing to map the checked
                        // state to and the switch is hidden.
                        this.Part.IsVisible = false;
                    }
                }
                else
                {
                    // With fewer than two options or no known true name the switch cannot be
                    // formed, so it is hidden.
                    this.Part.IsVisible = false;
                }
            }
            // Subscribed for hidden parts too, so IsChecked and the summaries still follow
            // selection changes.
            this.Part.SelectionChanged += this.Part_SelectionChanged;
            // In this constructor the part stays visible only when both items were assigned, so
            // neither handler subscription reaches a null item; a hidden switch gets no warning
            // handlers and its IsEnabled is not managed here.
            if(this.Part.IsVisible)
            {
                this.TrueItem.WarningLevelChanged += this.Option_WarningLevelChanged;
                this.FalseItem.WarningLevelChanged += this.Option_WarningLevelChanged;
            }                      

            // Lets bindings read the initial state, which comes from the part's current selection.
            this.OnPropertyChanged(nameof(this.IsChecked));
            this._AutomationID = CreateAutomationID(ViewModelType.Component,this.Part.Name.LocalName);

            this._DisplayName = Part?.DisplayName;
            this._DetailSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._SaveSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._ChangeSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
        }

        /// <summary>
        /// Gets or sets the FalseItem.
        /// </summary>
        /// <value>
        /// The FalseItem.
        /// </value>
        public IOptionPartViewModel FalseItem
        {
            get
            {
                return this._FalseItem;
            }

            set
            {
                this._FalseItem = value;
                this.OnPropertyChanged(nameof(this.FalseItem));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked
        {
            get
            {
                // Identity check against the on item: any other option, such as a third one, reads
                // as unchecked.
                return ReferenceEquals(this.Part.SelectedItem, this.TrueItem);
            }

            set
            {
                this._IsChecked = value;
                // Checked selects the on item and unchecked selects the off item; afterwards
                // IsChecked reports the resulting selection.
                this.Part.SelectedItem = this._IsChecked ? this.TrueItem : this.FalseItem;
                this.OnPropertyChanged(nameof(this.IsChecked));
            }
        }

        /// <summary>
        /// Gets or sets the TrueItem.
        /// </summary>
        /// <value>
        /// The TrueItem.
        /// </value>
        public IOptionPartViewModel TrueItem
        {
            get
            {
                return this._TrueItem;
            }

            set
            {
                this._TrueItem = value;
                this.OnPropertyChanged(nameof(this.TrueItem));
            }
        }

        /// <summary>
        /// Gets or sets the Part.
        /// </summary>
        /// <value>
        /// The Part.
        /// </value>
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

        public override bool IsVisible
        {
            get
            {
                return this._Part.IsVisible && !this._IsHiddenByGroup;
            }

            set
            {
                this.OnPropertyChanged(nameof(this.IsVisible));
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                // Identity comparison with the part's initial value, so only selecting a different
                // option object adds its display name.
                if (ReferenceEquals(Part.InitialValue, Part.SelectedItem) == false)
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _ChangeSummaryItem;
            }
        }

        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();
                // Unlike the drop-down component, this compares full names, namespace included,
                // after lowercasing both with the invariant culture, so a stored option and a
                // selection that differ only in letter case count as equal.
                if (_presetManager.DefaultPresetCopy != null &&
                   _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&                                      /* Check the feature node exist in the preset dictionary */
                   !_stringWrapper.Equals(_stringWrapper.ToLowerInvariant(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.ToString()),
                   _stringWrapper.ToLowerInvariant(Part.SelectedItem.Name.ToString()),StringComparison.CurrentCulture))
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }

                return _SaveSummaryItem;
            }
        }

        private void Part_SelectionChanged(object sender, IOptionPartViewModel newValue)
        {           
            // Only the on or off item is written back through IsChecked, which selects that same
            // item again. For example, with options On, Off and Auto, selecting Auto only raises
            // the notification and leaves IsChecked false. A missing on or off item also takes the
            // notify-only path.
            if (this.TrueItem != null && this.FalseItem != null &&
                (ReferenceEquals(newValue, this.TrueItem) || ReferenceEquals(newValue, this.FalseItem)))
            {
                this.IsChecked = ReferenceEquals(newValue, this.TrueItem);
            }
            else
            {
                this.OnPropertyChanged(nameof(this.IsChecked));
            }
            // Raised for every selection, whichever branch ran.
            this.NotifySummaryChanged(this);
        }

        private void Option_WarningLevelChanged(object sender, WarningLevelType newValue)
        {
            // A single disabled item is enough to disable the whole part. For example, an on item
            // at Disable and an off item at any other level give IsEnabled false; the part is
            // enabled again only when neither item is at Disable.
            if(this.TrueItem.WarningLevel == WarningLevelType.Disable ||
               this.FalseItem.WarningLevel == WarningLevelType.Disable)
            {
                this.Part.IsEnabled = false;
            }
            else
            {
                this.Part.IsEnabled = true;
            }         
        }

        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();

            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                param.FeatureModels.ContainsKey(Part.Name) &&
                _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
            {
                var tempOpt = Part.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
                if (tempOpt != null)
                {
                    _DetailSummaryItem.Values.Add(tempOpt.DisplayName);
                }
            }

            return _DetailSummaryItem;
        }
    }
}
