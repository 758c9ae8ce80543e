/*
 * Custom option part contract. SetName and SetAutomationId set values that IPartViewModelBase
 * exposes only through getters; SetDisplayName sets the display name.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public interface ICustomOptionPartViewModel : IOptionPartViewModel, IPartViewModelBase, IViewModelBase, ICustomFeatureOptionItemVM
    {
        void SetDisplayName(string name);
        void SetName(string name);
        void SetAutomationId(string id);
    }
}
