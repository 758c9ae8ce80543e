/*
 * Presents one print-schema feature as a drop-down choice. The constructor looks the feature part
 * up by name in the composition model's feature dictionary, takes its display name and automation
 * ID from it, and subscribes to its selection changes. Each selection change only raises the base
 * class's summary notification. The three summary members then rebuild their items on demand: they
 * compare the current selection with the part's initial value, or with the default preset copy, or
 * compare a given preset with that default. A command hands the current MoreOptions list to the
 * main window view model as a fresh observable collection.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Xml.Linq;
    using IXVEVO.PSA.PrintSchema;
    using IXVEVO.PSA.PrintSchema.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using IXVEVO.PSA.V4.DCALib.ViewModel;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using RalbeTia;
    using PelbeVex.Wrappers.Interfaces;

    public sealed class SimpleComboComponentVM : ComponentViewModel, ISimpleComboComponentVM
    {
        private readonly ICommand _MoreOptionButtonClicked;

        /// <summary>
        /// Starts empty and is filled from outside through MoreOptions, which returns this same
        /// list rather than a new one.
        /// </summary>
        private readonly List<IComponentViewModel> _MoreOptions = [];
        private readonly XName _Name;
        private string _Description;
        private IFeaturePartViewModel _Part;
        /// <summary>
        /// Each summary item is built once and reused: every summary member clears its Values and
        /// refills them, so an item obtained earlier changes on the next call.
        /// </summary>
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;
        private readonly IPresetManager _presetManager;

        public SimpleComboComponentVM(string groupname, XName name, IMainWindowViewModel mainWindowViewModel, ICompositionModel compositionModel, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger logger,IStringWrapper stringWrapper)
            : base(groupname, gpdStringDictionary, logger,stringWrapper)
        {
            _presetManager = presetManager;
            _Name = name ?? throw new ArgumentNullException(nameof(name));

            // The part must be registered under this name, and it is read first because the
            // display name and automation ID below come from it.
            this.Part = compositionModel.DicPartViewModel.FeatureDictionary[this._Name];
            this.Part.SelectionChanged += this.Part_SelectionChanged;

            this._DisplayName = this.Part?.DisplayName;
            // Created after _DisplayName is set, so each item carries the part's display name.
            this._DetailSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._SaveSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._ChangeSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
            this._AutomationID = CreateAutomationID(ViewModelType.Component,this.Part.Name.LocalName);
            this._MoreOptionButtonClicked = new RelayCommand(null, // no condition about whether the button is visible or not
                                                (x) =>
                                                {
                                                    // Each click copies MoreOptions into a new
                                                    // collection, so items added to the list later reach
                                                    // the main window only on the next click.
                                                    mainWindowViewModel.MoreOptionViewModel = new System.Collections.ObjectModel.ObservableCollection<IComponentViewModel>(this.MoreOptions);
                                                });
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>
        /// The Description.
        /// </value>
        public string Description
        {
            get { return this._Description; }

            set
            {
                this._Description = value;
                this.OnPropertyChanged(nameof(this.Description));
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

        public ICommand MoreOptionButtonClicked
        {
            get { return this._MoreOptionButtonClicked; }
        }

        public List<IComponentViewModel> MoreOptions
        {
            get { return this._MoreOptions; }
        }

        /// <summary>
        /// Gets or sets the Part.
        /// </summary>
        /// <value>
        /// The Part.
        /// </value>
        public IFeaturePartViewModel Part
        {
            get { return this._Part; }

            set
            {
                this._Part = value;
                this.OnPropertyChanged(nameof(this.Part));
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                // Compares object identity, not names: if the user selects another option and then
                // the initial one again, Values stays empty, while any other selected option adds
                // its display name.
                if(ReferenceEquals(Part.InitialValue, Part.SelectedItem) == false)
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
                // Lists the selection only when the default preset stores an option for this
                // feature whose local name differs from the selected one, compared with
                // current-culture rules. For example, a stored first option named A and a
                // selection named B add B's display name. The count check keeps Options[0] from
                // being read on an empty list.
                if(_presetManager.DefaultPresetCopy != null &&
                   _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&                                      /* Check the feature node exist in the preset dictionary */
                   _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options.Count > 0 &&                                /* Check the option node exist in the preset dictionary */
                   !_stringWrapper.Equals(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.LocalName, Part.SelectedItem.Name.LocalName , StringComparison.CurrentCulture))
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }

                return _SaveSummaryItem;
            }
        }

        /// <summary>
        /// This assumes that both presets hold at least one option for the feature. Without a
        /// DefaultPresetCopy the summary is empty.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            // The given preset's first stored option is compared with the default preset's by
            // local name, and when they differ its display name is taken from the matching item of
            // this part.
            _DetailSummaryItem.Values.Clear();

            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                param.FeatureModels.ContainsKey(Part.Name) &&
                !_stringWrapper.Equals(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.LocalName , param.FeatureModels[Part.Name].Options[0].Name.LocalName ,StringComparison.CurrentCulture))
            {
                // Matched by local name only; if no item of the part has that name, nothing is
                // added and the summary stays empty.
                var tempOpt = Part.Items.FirstOrDefault(x => _stringWrapper.Equals(x.Name.LocalName, param.FeatureModels[Part.Name].Options[0].Name.LocalName ,StringComparison.CurrentCulture));
                if (tempOpt != null)
                {
                    _DetailSummaryItem.Values.Add(tempOpt.DisplayName);
                }
            }

            return _DetailSummaryItem;
        }

        private void Part_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            // The new option is not used here, because the summaries read Part.SelectedItem when
            // they are rebuilt.
            this.NotifySummaryChanged(this);
        }
    }
}
