/*
 * Component heading a group of components. Items are added through AddItem, ItemCount and
 * FirstItem describe the group, and selection and expansion are settable flags.
 */
using VM = IXVEVO.PSA.V4.Shared.ViewModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IGroupNameComponentVM : IComponentViewModel
    {
        bool IsGroupSelected { get; set; }
        string Name { get; }
        int ItemCount { get; }
        bool IsGroupExpanded { get; set; }
        IComponentViewModel FirstItem { get; }
        void AddItem(IComponentViewModel item);
    }
}
