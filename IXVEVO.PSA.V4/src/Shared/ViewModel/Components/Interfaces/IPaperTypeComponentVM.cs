using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Collections.ObjectModel;
using VM = IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    /// <summary>
    /// Paper type combo box ordered by category.
    /// </summary>
    public interface IPaperTypeComponentVM : ISimpleComboComponentVM
    {
        /// <summary>
        /// get the searching position.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="categoryIndex">Index of the category.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        int SearchPosition(ObservableCollection<IOptionPartViewModel> items, int categoryIndex, IOptionPartViewModel item);

        /// <summary>
        /// Initializes the items.
        /// </summary>
        void InitItems();
    }
}
