/*
 * Popup view model variant that adds a settable ClickVersion string to the base popup contract.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    public interface IUIAboutHPClickPopupVM : IFeaturePopupViewModelBase
    {
        string ClickVersion { get; set; }
    }
}
