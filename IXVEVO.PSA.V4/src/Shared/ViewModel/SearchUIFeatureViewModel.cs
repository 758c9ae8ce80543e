/*
 * Searches the visible components by display name and exposes up to four matches in SearchResult,
 * along with popup flags and three commands for a search box. Setting SearchKeyword drives
 * everything: it runs SearchFeature, which rebuilds the commands, sets the popup flags and refills
 * the results, and then it notifies the keyword and both popup properties. The commands clear the
 * keyword through the same setter, so each one re-enters SearchFeature before setting its own
 * popup flags. IsVisible follows the JobPreview feature and turns false while its selected
 * option's local name is "PreviewEnabled".
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Attributes;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    [Title("Search Styles View", true)]
    [PreviewImage(@"/Kit/Previews/SearchStyles.png")]
    public class SearchUIFeatureViewModel 
        : ViewModelBase
        , ISearchUIFeatureViewModel
    {
        private ICommand _SearchButtonCommand;
        private ICommand _SearchComponentBackButtonCommand;
        private ICommand _SearchKewordRemoveButtonCommand;
        /// <summary>
        /// Starts true, so a non-blank keyword can show the result popup even if SearchFeature
        /// never sets this flag because the text box is flagged invisible.
        /// </summary>
        private bool _SearchListPopupOpen = true;        
        private bool _RecentSearchListPopupOpen;
        private string _SearchKeyword = string.Empty;        
        private bool _SearchKeyWordTextBoxVisibility;        
        private readonly ObservableCollection<IComponentViewModel> _RecentlySearchList = new ObservableCollection<IComponentViewModel>();        
        private readonly ObservableCollection<IComponentViewModel> _SearchResult = new ObservableCollection<IComponentViewModel>();
        private bool _KeywordTextBoxBorderActive;
        /// <summary>
        /// Set without a change notification; the back and search commands clear its Keyword when
        /// it is not null.
        /// </summary>
        private IComponentViewModel _ComponentViewModelSearched;
        private readonly IMemberInfoGetting _memberInfoGetting;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IStringWrapper _string;
        private bool _isVisible = true;

        public SearchUIFeatureViewModel SearchUIFeatureVM { get { return this; } }

        public SearchUIFeatureViewModel(ICompositionModel compositionModel
            , IComponentViewModelDictionary componentViewModelDictionary
            , IMemberInfoGetting memberInfoGetting
            , IStringWrapper s)
        {
            _componentViewModelDictionary = componentViewModelDictionary;
            _memberInfoGetting = memberInfoGetting;
            _string = s;

            // Without a JobPreview feature, no handler is attached and IsVisible keeps its initial
            // true.
            if (compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(PSNS.Ns0000.JobPreview, out var job))
            {
                job.SelectionChanged += OnPreviewSelectionChanged;
                IsVisible = !_string.Equals(job.SelectedItem?.Name?.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
            }
        }

        public void Initialize(IPrinterExtensionEventArgsBase args)
        {}

        public void UnInitialize()
        {}

        public ObservableCollection<IComponentViewModel> RecentlySearchList
        {
            get { return _RecentlySearchList; }
        }

        public string SearchKeyword
        {
            get 
            { 
                return _SearchKeyword; 
            }
            set
            {
                // The field is stored before SearchFeature runs, because the search and the popup
                // getters read the new keyword; the notifications come last so bound views read
                // the final state.
                _SearchKeyword = value;
                SearchFeature();

                //-- Refresh related properties --               
                OnPropertyChanged(nameof(SearchKeyword));

                //-- View Model property have been implemented
                OnPropertyChanged(_memberInfoGetting.GetMemberName(() => SearchListPopupOpen));
                // Both popup getters depend on the keyword, so they must be re-read whenever it
                // changes.
                OnPropertyChanged(_memberInfoGetting.GetMemberName(() => RecentSearchListPopupOpen));
            }
        }

        public ObservableCollection<IComponentViewModel> SearchResult
        {
            get { return _SearchResult;  }
        }

        public IComponentViewModel ComponentViewModelSearched
        {
            get { return _ComponentViewModelSearched; }
            set { _ComponentViewModelSearched = value; }
        }

        public bool KeywordTextBoxBorderActive
        {
            get { return _KeywordTextBoxBorderActive; }
            set { _KeywordTextBoxBorderActive = value; OnPropertyChanged(nameof(KeywordTextBoxBorderActive)); }
        }

        public bool SearchListPopupOpen
        {
            get 
            { 
                //-- This reference is "RecentlySearchList" (Home style, Popup with recently search data & result).
                return _SearchListPopupOpen && _string.IsNullOrWhiteSpace(SearchKeyword) == false 
                    && _string.IsNullOrEmpty(SearchKeyword) == false;
            }
            set 
            {
                _SearchListPopupOpen = value;
                OnPropertyChanged(nameof(SearchListPopupOpen));
            }
        }

        public bool RecentSearchListPopupOpen
        {
            get 
            { 
                //-- This reference is "SearchResult" (Simple style, Popup with search result).
                return _RecentSearchListPopupOpen && RecentlySearchList.Count > 0
                    && _string.IsNullOrWhiteSpace(SearchKeyword);
            }
            set
            {
                _RecentSearchListPopupOpen = value;
                OnPropertyChanged(nameof(RecentSearchListPopupOpen));
            }
        }

        public bool SearchKeyWordTextBoxVisibility
        {
            get { return _SearchKeyWordTextBoxVisibility; }
            set
            {
                _SearchKeyWordTextBoxVisibility = value;
                OnPropertyChanged(nameof(SearchKeyWordTextBoxVisibility));
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Equal values return early, so the JobPreview handler can fire repeatedly without
                // raising redundant notifications.
                if (value == _isVisible) return;
                _isVisible = value;

                OnPropertyChanged(nameof(IsVisible));
            }
        }

        #region -- Command Properties --
        /// <summary>
        /// Has its own backing field, separate from SearchComponentBackButtonCommand, so setting
        /// one does not replace the other.
        /// </summary>
        public ICommand SearchButtonCommand
        {
            get { return _SearchButtonCommand; }
            set { _SearchButtonCommand = value; OnPropertyChanged(nameof(SearchButtonCommand)); }
        }

        public ICommand SearchComponentBackButtonCommand
        {
            get { return _SearchComponentBackButtonCommand; }
            set { _SearchComponentBackButtonCommand = value; OnPropertyChanged(nameof(SearchComponentBackButtonCommand)); }
        }

        public ICommand SearchKewordRemoveButtonCommand
        {
            get { return _SearchKewordRemoveButtonCommand; }
            set { _SearchKewordRemoveButtonCommand = value; OnPropertyChanged(nameof(SearchKewordRemoveButtonCommand)); }
        }
        #endregion -- Command Propoerties --

        #region -- Search Fearture --
        /// <summary>
        /// Runs on every keyword change and replaces all three commands each time, raising a
        /// notification for each, so bound buttons pick up the new instances.
        /// </summary>
        private void SearchFeature()
        {
            //-- Focus Out
            SearchButtonCommand = new RelayCommand(null, delegate(object x)
            {
                // This re-enters SearchFeature through the setter, which rebuilds the commands and
                // clears the results before the flags below are set.
                SearchKeyword = string.Empty;

                if (ComponentViewModelSearched != null)
                {
                    ComponentViewModelSearched.Keyword = string.Empty;
                }

                // With the keyword now blank, only the recent popup can report open, and only if
                // RecentlySearchList has items.
                RecentSearchListPopupOpen = true;
                SearchListPopupOpen = true;
            });

            //-- Back button in the search result popup list. 
            SearchComponentBackButtonCommand = new RelayCommand(null, delegate(object x)
            {
                SearchKeyword = string.Empty;

                //-- Color select fading effect will be dispaly intentionally by this reason.
                if (ComponentViewModelSearched != null)
                {
                    ComponentViewModelSearched.Keyword = string.Empty;
                }

                // Unlike the search command, this sets both flags false, so neither popup reports
                // open until a flag is set again.
                RecentSearchListPopupOpen = false;
                SearchListPopupOpen = false;
            });

            SearchKewordRemoveButtonCommand = new RelayCommand(null, delegate(object x)
            {
                // Only the keyword changes; the popup flags follow from the re-entered
                // SearchFeature.
                SearchKeyword = string.Empty;
            });

            // When the text box is flagged visible, the keyword chooses which popup flag to set;
            // otherwise only the recent flag is cleared and the result flag keeps its value.
            if (SearchKeyWordTextBoxVisibility == true)
            {
                if (_string.IsNullOrWhiteSpace(SearchKeyword) == false)
                {
                    SearchListPopupOpen = true;
                }
                else
                {
                    RecentSearchListPopupOpen = true;
                }
            }
            else
            {
                RecentSearchListPopupOpen = false;
            }

            // Clearing comes before the blank check so that an emptied keyword also empties the
            // results.
            _SearchResult.Clear();

            if (_string.IsNullOrWhiteSpace(_SearchKeyword))
            {
                return;
            }

            // Matches visible components whose DisplayName contains the keyword, ignoring case, so
            // "dup" matches "Duplex"; the order follows the dictionary's value enumeration.
            foreach (IComponentViewModel item in _componentViewModelDictionary.Dictionary.Values.Where(x => x.IsVisible == true && _string.Contains(x.DisplayName, _SearchKeyword, StringComparison.OrdinalIgnoreCase)))
            {               
                // Caps results at four: with six matches, the first four are added and the rest
                // are still enumerated but skipped.
                if (_SearchResult.Count < 4)
                {
                    _SearchResult.Add(item);   
                }
            }
        }
        #endregion -- Search Fearture --

        #region -- Ultilities --
        private void OnPreviewSelectionChanged(object sender, IOptionPartViewModel newValue)
        {
            IsVisible = !_string.Equals(newValue?.Name?.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
        }
        #endregion -- Ultilities --
    }
}
