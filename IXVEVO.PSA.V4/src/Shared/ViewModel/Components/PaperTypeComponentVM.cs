/*
 * Presents the page media type feature as a paper type component. The constructor looks up the
 * PageMediaType feature part from the composition model, subscribes to its selection changes and
 * builds three summary items. InitItems rebuilds the part's option list so that each option sits
 * under its category header, using SearchPosition to find the end of that header's block. The
 * change, save-preset and detail summaries compare a selection with the first option stored for
 * this feature in the preset manager's default preset copy. On a selection change, the handler may
 * record the new media type and switch the JobTouchByUser feature to On, then always notifies
 * summary listeners.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using P3PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public class PaperTypeComponentVM : ComponentViewModel, IPaperTypeComponentVM
    {
        #region Members

        private readonly ICommand _MoreOptionButtonClicked;
        /// <summary>
        /// Null when the composition model has no PageMediaType feature. ChangeSummary,
        /// SavePresetSummary, InitItems and GetDetailPresetSummary read it directly, so they
        /// require that feature to exist.
        /// </summary>
        private IFeaturePartViewModel _Part;

        /// <summary>
        /// Each summary item is reused: its Values are cleared and refilled on every read, so a
        /// caller holding an earlier reference sees the latest contents.
        /// </summary>
        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;

        private readonly ILocalizationHelper _localizationHelper;
        private readonly ICompositionModel _compositionModel;
        private readonly IPresetManager _presetManager;

        private string _Description;

        /// <summary>
        /// Copied into a new ObservableCollection each time the more-option command runs, so later
        /// changes to this list reach the main window only when the command runs again.
        /// </summary>
        private readonly List<IComponentViewModel> _MoreOptions = new List<IComponentViewModel>();

        /// <summary>
        /// Keyed by prefixed option name, with the category header name as the value. InitItems
        /// keeps only options whose prefixed name is a key here.
        /// </summary>
        private readonly Dictionary<string, string> PaperTypeCategories = new Dictionary<string, string>();

        /// <summary>
        /// Maps each category key to the local name of its matching Ns0000 name. It is static, so
        /// all instances share it.
        /// </summary>
        private static readonly Dictionary<string, string> CategoryStringMapping = new Dictionary<string, string>
        {
            { "UsePrinterSettings", P3PSNS.Ns0000.IDS_LFP_CATEGORY_USE_PRINTER_SETTINGS.LocalName },
            { "BondandCoatedPaper", P3PSNS.Ns0000.IDS_LFP_CATEGORY_BOND_AND_COATED_PAPER.LocalName },
            { "BlueprintPaper", P3PSNS.Ns0000.IDS_LFP_CATEGORY_BLUEPRINT_PAPER.LocalName },
            { "PhotoPaper", P3PSNS.Ns0000.IDS_LFP_CATEGORY_PHOTO_PAPER.LocalName },
            { "ProofingPaper", P3PSNS.Ns0000.IDS_LFP_CATEGORY_PROOFING_PAPER.LocalName },
            { "TechnicalPaper", P3PSNS.Ns0000.IDS_LFP_CATEGORY_TECHNICAL_PAPER.LocalName },
            { "Film", P3PSNS.Ns0000.IDS_LFP_CATEGORY_FILM.LocalName },
            { "BacklitMaterial", P3PSNS.Ns0000.IDS_LFP_BACKLIT_MATERIAL.LocalName },
            { "FineArtMaterial", P3PSNS.Ns0000.IDS_LFP_CATEGORY_FINE_ART_MATERIAL.LocalName },
            { "BannerandSignMaterial", P3PSNS.Ns0000.IDS_LFP_CATEGORY_BANNER_AND_SIGN_MATERIAL.LocalName },
            { "SelfAdhesiveMaterial", P3PSNS.Ns0000.IDS_LFP_CATEGORY_SELF_ADHESIVE_MATERIAL.LocalName },
            { "PosterPaper", P3PSNS.Ns0000.IDS_LFP_CATEGORY_POSTER_PAPER.LocalName},
        };

        #endregion Members

        #region Constructors
        public PaperTypeComponentVM(string groupName, IMainWindowViewModel mainWindowViewModel, ICompositionModel compositionModel, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger logger, ILocalizationHelper localizationHelper, IStringWrapper stringWrapper)
            : base(groupName, gpdStringDictionary, logger, stringWrapper)
        {
            _compositionModel = compositionModel;
            _presetManager = presetManager;
            _localizationHelper = localizationHelper;

            // Part stays null when the feature is absent, and the fallbacks below then supply the
            // automation ID and the display name.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(P3PSNS.Psk.PageMediaType))
            {
                Part = _compositionModel.DicPartViewModel.FeatureDictionary[P3PSNS.Psk.PageMediaType];
            }

            if (Part != null)
            {
                // With this subscription, each selection change on the feature runs
                // Part_SelectionChanged.
                Part.SelectionChanged += Part_SelectionChanged;
                _AutomationID = CreateAutomationID(ViewModelType.Component, Part.Name.LocalName);
            }
            else
            {
                _AutomationID = CreateAutomationID(ViewModelType.Component, "Paper Type");
            }

            _DisplayName = Part?.DisplayName ?? "Paper Type";
            // All three summary items take the display name resolved above, so they carry the
            // fallback name when Part is null.
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);

            _Description = "";

            _MoreOptionButtonClicked = new RelayCommand(
                null,
                new Action<object>(o =>
                {
                    // Each execution builds a fresh collection from MoreOptions and assigns it to
                    // the main window. The command parameter is ignored.
                    mainWindowViewModel.MoreOptionViewModel = new System.Collections.ObjectModel.ObservableCollection<IComponentViewModel>(MoreOptions);
                })
            );
        }
        #endregion Constructors

        #region Properties
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public override bool IsVisible
        {
            get
            {
                // Visible only if the part exists, the part is visible and the group has not
                // hidden this component. It is false whenever Part is null.
                return (Part?.IsVisible ?? false) && !_IsHiddenByGroup;
            }
            set
            {
                // The assigned value is discarded. Setting only raises a change notification, so
                // bindings re-read the derived getter.
                OnPropertyChanged(nameof(this.IsVisible));
            }
        }

        public ICommand MoreOptionButtonClicked
        {
            get { return _MoreOptionButtonClicked; }
        }

        public List<IComponentViewModel> MoreOptions
        {
            get { return _MoreOptions; }
        }

        public IFeaturePartViewModel Part
        {
            get { return _Part; }
            set
            {
                _Part = value;
                OnPropertyChanged(nameof(Part));
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();
                // Compares the selected option with the initial one by reference. When they are
                // the same object, the summary is returned empty.
                if (Part.InitialValue != Part.SelectedItem)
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
                // The selected name is added only when the default preset copy exists, holds this
                // feature, and its first option differs by name from the current selection.
                // Otherwise the summary stays empty.
                if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                    _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != Part.SelectedItem.Name)
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
                }
                return _SaveSummaryItem;
            }
        }

        // General idea: The InsertPostion is found by walking from the Category header till all Options has been visited or till the next Category header has been visited
        public int SearchPosition(ObservableCollection<IOptionPartViewModel> items, int categoryIndex, IOptionPartViewModel item)
        {
            var foundInsertPosition = false;
            var idx = categoryIndex;

            while (!foundInsertPosition)
            {
                // Reaching the last index ends the walk, so a block that runs to the end of the
                // list returns items.Count - 1.
                var endOfList = idx == items.Count - 1;
                // A null next entry counts as a non-header, and the walk continues past it.
                var nextItemIsHeader = endOfList ? true : items[idx + 1]?.IsCategory ?? false;

                foundInsertPosition = endOfList || nextItemIsHeader;
                if (!foundInsertPosition)
                    idx++;
            }
            // Returns the index of the last entry in the category block, and the caller adds one.
            // Example: [H1, a, b, H2] with categoryIndex 0 walks 0, 1, 2 and stops because H2 is a
            // header. It returns 2, and InitItems inserts at 3. A header with nothing after it
            // returns its own index.
            return idx;
        }

        /// <summary>
        /// Rebuilds Part.Items from scratch. Options are handled in their current order and each is
        /// placed after its category's existing entries, so options within a category keep their
        /// relative order.
        /// </summary>
        public void InitItems()
        {
            ObservableCollection<IOptionPartViewModel> newItems = [];
            // New sorting:
            // Options are handled one by one
            // The option that relates to the category is inserted in front of the option
            // If a category option has been inserted already, the new one must be sorted below it

            // Nested loops should not present an performance issue as the number of elements are ment to be small (<50)
            foreach (var itemGPD in Part.Items)
            {
                var categoryName = PSNS.XNameToPrefixName(itemGPD.Name); // e.g. pdk::
                // Options whose prefixed name is not a key in PaperTypeCategories are left out of
                // the rebuilt list.
                if (PaperTypeCategories.ContainsKey(categoryName))
                {
                    var category = PaperTypeCategories[categoryName];

                    // The header is found by matching its local name to the category without
                    // regard to case; the first match wins.
                    var categoryHeader = newItems.FirstOrDefault(node => _stringWrapper.Equals(node.Name.LocalName, category, StringComparison.OrdinalIgnoreCase));

                    if (categoryHeader == null)
                    {
                        // Handle header
                        var headerModel = _gpdStringDictionary.GetModel(category);
                        // If no header model exists for the category, neither the header nor this
                        // option is added. A later option of the same category then tries again to
                        // create the header.
                        if (headerModel != null)
                        {
                            // The new header is appended at the end and followed directly by the
                            // first option of its category, so categories appear in the order of
                            // their first options.
                            newItems.Add(new IXVEVO.PSA.V4.Shared.ViewModel.Parts.OptionPartViewModel(headerModel, true, this._gpdStringDictionary, _localizationHelper, _stringWrapper, _log));
                            newItems.Add(itemGPD);
                        }
                    }
                    else
                    {
                        // Handle option
                        var posHeader = newItems.IndexOf(categoryHeader);
                        // Inserting one past the block's last entry puts the option after its
                        // category's existing options and before the next header.
                        var pos = SearchPosition(newItems, posHeader, itemGPD);
                        newItems.Insert(pos + 1, itemGPD);
                    }
                }
            }

            if (newItems != null)
            {
                // The whole collection is replaced rather than edited in place.
                Part.Items = newItems;
            }
        }

        /// <summary>
        /// Unlike SavePresetSummary, this compares the default preset's first option with the first
        /// option of the given preset rather than with the current selection, then looks up the
        /// display name in Part.Items.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();
            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name) &&
                (_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name))
            {
                var item = Part.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
                // If the option name is not found in Part.Items, the summary stays empty even
                // though the presets differ.
                if (item != null)
                {
                    _DetailSummaryItem.Values.Add(item.DisplayName);
                }
            }
            return _DetailSummaryItem;
        }
        #endregion Properties

        #region Event handler
        private void Part_SelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            // Nothing below changes unless both the JobTouchByUser feature and the
            // PageMediaTypePrev parameter are registered.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(P3PSNS.Ns0000.JobTouchByUser) &&
                _compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(P3PSNS.Ns0000.PageMediaTypePrev))
            {
                var jobTouchByUser = _compositionModel.DicPartViewModel.FeatureDictionary[P3PSNS.Ns0000.JobTouchByUser];
                var pageMediaTypePrev = _compositionModel.DicPartViewModel.ParameterDictionary[P3PSNS.Ns0000.PageMediaTypePrev];
                // The stored parameter holds a prefixed name string. It is converted to an XName
                // so it can be compared with the option's name.
                var prevPageMediaType = P3PSNS.PrefixNameToXName((string)pageMediaTypePrev.Value);
                // The switch happens only while JobTouchByUser is not On and the new media type
                // differs from the one last recorded. Once the feature is On, later selections
                // leave PageMediaTypePrev unchanged.
                if (
                    jobTouchByUser != null &&
                    pageMediaTypePrev != null &&
                    jobTouchByUser.SelectedItem != null &&
                    jobTouchByUser.SelectedItem.Name != P3PSNS.Ns0000.On &&
                    prevPageMediaType != newvalue.Name)
                {
                    // Records the new type in prefixed form, the same form that is read back
                    // above.
                    pageMediaTypePrev.Value.AsString = P3PSNS.XNameToPrefixName(newvalue.Name);
                    pageMediaTypePrev.IsAppliedToTIcket = true;
                    // When the feature has no On option, this falls back to the current selection
                    // and leaves it unchanged.
                    jobTouchByUser.SelectedItem = jobTouchByUser.Items.FirstOrDefault(x => x.Name == P3PSNS.Ns0000.On) ?? jobTouchByUser.SelectedItem;
                }
            }

            // Runs for every selection change, whether or not the JobTouchByUser branch was taken.
            NotifySummaryChanged(this);
        }
        #endregion Event handler
    }
}
