/*
 * Presents a two-option print feature, read by name from the composition model's feature
 * dictionary, as a checkbox whose true side is the option named by the boolean true-value
 * dictionary. The part is visible only with more than one option, and only then are TrueItem and
 * FalseItem set and their warning handlers attached. IsChecked reads the part's selected option
 * and its setter writes the matching option back. Selection changes from the part come through
 * Part_SelectionChanged, which refreshes the checked state and notifies the summary. The three
 * summary items are built once from the part's display name and refilled on each read: against the
 * initial value, against the default preset, and against a given preset.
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
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using PelbeVex.Wrappers.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema;

    /// <summary>
    /// A implementation wrapping the PART and Component.
    /// Further manage the alternative option point
    /// </summary>
    public sealed class PageMirrorImageComponentVM : ComponentViewModel, IPageMirrorImageComponentVM
    {
        #region Private member variables
        private readonly XName _Name;
        private IOptionPartViewModel _FalseItem;
        private bool _IsChecked;
        private IFeaturePartViewModel _Part;
        private IOptionPartViewModel _TrueItem;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;
        private readonly IPresetManager _presetManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PageMirrorImageComponentVM" ClassType="ComponentViewModel"  /> class.
        /// </summary>
        /// <param name="groupname">The group-name this component belongs to.</param>
        /// <param name="name">The xml-name for this component.</param>
        /// <param name="compositionModel">The composition model for this component.</param>
        /// <param name="presetManager">Preset manager managing all the presets loaded.</param>
        /// <param name="gpdStringDictionary"><see cref="IGPDStringDictionary"/> Object</param> 
        /// <param name="logger"><see cref="IPSALogger"/> log object</param>
        /// <param name="trueValueDictionary">Dictionary to get the truevalue</param>
        /// <param name="stringWrapper"><see cref="IStringWrapper"/> Object</param>
        public PageMirrorImageComponentVM(string? groupname, XName name, ICompositionModel compositionModel, IPresetManager? presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger logger, IPrintSchemaBooleanTrueValueDictionary trueValueDictionary, IStringWrapper stringWrapper)
          : base(groupname, gpdStringDictionary, logger, stringWrapper)
        {
            _presetManager = presetManager!;
            this._Name = name ?? throw new ArgumentNullException(nameof(name));
            {
                // The feature is read without a presence check, and later members such as
                // IsChecked and the summaries dereference Part directly.
                this.Part = compositionModel.DicPartViewModel.FeatureDictionary[this._Name];
                XName truevalueName = trueValueDictionary.GetTrueValueName(name!);
                // One option cannot form a toggle, so at least two are needed for the part to be
                // visible.
                this.Part.IsVisible = this.Part.Items.Count > 1;

                if (this.Part.IsVisible)
                {
                    // TrueItem is the option whose name matches the true-value name and FalseItem
                    // the first other; items [On, Off] with true name On give TrueItem On and
                    // FalseItem Off.
                    this.TrueItem = this.Part.Items.First(x => x.Name == truevalueName);
                    this.FalseItem = this.Part.Items.First(x => x.Name != truevalueName);
                }
            }

            this.Part.SelectionChanged += this.Part_SelectionChanged;

            // Both items are set only for a visible part, and the warning handler dereferences
            // both.
            if (this.Part.IsVisible)
            {
                this.TrueItem.WarningLevelChanged += this.Option_WarningLevelChanged;
                this.FalseItem.WarningLevelChanged += this.Option_WarningLevelChanged;
            }

            if (this.Part != null)
            {
                this.Part.SelectionChanged += this.Part_SelectionChanged;
                // Uses the local part of the feature's XName, without its namespace, for the
                // automation ID.
                this._AutomationID = CreateAutomationID(ViewModelType.Component, this.Part.Name.LocalName);
            }
            else
            {
                this._AutomationID = CreateAutomationID(ViewModelType.Component, "PageMirrorImage");
            }

            this.OnPropertyChanged("IsChecked");
            this._AutomationID = CreateAutomationID(ViewModelType.Component, this.Part.Name.LocalName);
            // The part's display name also titles the three summary items created below.
            _DisplayName  = Part?.DisplayName;
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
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
                // Derived from the selected option rather than _IsChecked, so selections made
                // directly on the part are reflected.
                return this.Part.SelectedItem == this.TrueItem;
            }

            set
            {
                this._IsChecked = value;
                // When the part is hidden, both items are null and the selection is left as it
                // is.
                if (this.TrueItem != null && this.FalseItem != null)
                {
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
                // Group hiding overrides the part's own visibility.
                if (this.Part != null && !this._IsHiddenByGroup)
                {
                    return this.Part.IsVisible == true;
                }

                return false;
            }

            set
            {
                // The value is ignored; only the notification is raised so bindings read the
                // getter again.
                this.OnPropertyChanged("IsVisible");
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                // The same instance is cleared and refilled on each read.
                _ChangeSummaryItem.Values.Clear();
                // Compared by reference with the part's initial value; an entry appears only after
                // the selection has moved.
                if (Part!.InitialValue != Part.SelectedItem)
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
                // Unlike the job delete toggle, option names are compared as XNames with no case
                // folding, so names differing only in case count as different.
                if (_presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != Part.SelectedItem!.Name)
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem!.DisplayName);
                }

                return _SaveSummaryItem;
            }

        }
        #endregion Public properties

        #region Event Handlers
        private void Part_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            // Only the toggle's own options update IsChecked; other options just refresh the
            // binding, whose getter then reports false.
            if (newvalue == this.TrueItem || newvalue == this.FalseItem)
            {
                this.IsChecked = newvalue == this.TrueItem;
            }
            else
            {
                this.OnPropertyChanged("IsChecked");
            }
            // The summary is notified for every selection change, whichever branch ran.
            NotifySummaryChanged(this);

        }

        private void Option_WarningLevelChanged(object sender, WarningLevelType newvalue)
        {
            // The part is disabled while either option is disabled and enabled again once neither
            // is.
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

        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();
            // Every condition must hold: a default preset exists, both presets contain the
            // feature, and their first option names differ.
            if ((_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name)) && _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
            {
                // The display name comes from the part's matching option; a preset option the part
                // does not offer adds nothing.
                var mirrorImgVM = Part?.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
                if (mirrorImgVM != null)
                    _DetailSummaryItem.Values.Add(mirrorImgVM.DisplayName!);
            }
            return _DetailSummaryItem;
        }
    }
}
