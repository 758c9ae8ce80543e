/*
 * Popup command with a settable enabled flag and tooltip, plus a read-only automation ID.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    public interface IFeaturePopupCommand : IPopupCommand
    {
        bool IsEnabled { get; set; }
        string ToolTip { get; set; }
        string AutomationId { get; }
    }
}
