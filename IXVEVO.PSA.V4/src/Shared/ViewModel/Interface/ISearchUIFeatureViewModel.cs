/*
 * Contract for the search feature. It holds a settable keyword, observable lists of search results
 * and recently searched components, and the component picked from a search. It also has flags for
 * the text box border and visibility, both list popups, and the whole feature.
 */
using System.Collections.ObjectModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface ISearchUIFeatureViewModel : IViewModelBase
    {
        ObservableCollection<IComponentViewModel> RecentlySearchList { get; }

        string SearchKeyword { get; set; }

        ObservableCollection<IComponentViewModel> SearchResult { get; }

        IComponentViewModel ComponentViewModelSearched { get; set; }


        bool KeywordTextBoxBorderActive { get; set; }

        bool SearchListPopupOpen { get; set; }
        bool RecentSearchListPopupOpen { get; set; }
        bool SearchKeyWordTextBoxVisibility { get; set; }

        bool IsVisible { get; set; }

        /// <summary>
        /// Three settable commands cover the search button, going back from a searched component,
        /// and removing the keyword. Initialize and UnInitialize bracket the view model's use with
        /// printer extension event args.
        /// </summary>
        ICommand SearchButtonCommand { get; set; }
        ICommand SearchComponentBackButtonCommand { get; set; }
        ICommand SearchKewordRemoveButtonCommand { get; set; }

        void Initialize(IPrinterExtensionEventArgsBase args);
        void UnInitialize();
    }
}
