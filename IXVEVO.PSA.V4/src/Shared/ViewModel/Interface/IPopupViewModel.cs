/*
 * Popup view model contract that exposes a single read-only visibility flag.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IPopupViewModel
    {
        bool IsVisibility { get; }
    }
}
