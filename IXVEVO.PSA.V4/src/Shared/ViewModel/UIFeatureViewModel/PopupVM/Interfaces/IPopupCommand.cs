/*
 * Popup button contract: display name, command, an IsPositive flag, and property change
 * notification.
 */
using System.ComponentModel;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    public interface IPopupCommand : INotifyPropertyChanged
    {
        string DisplayName { get; }
        ICommand Command { get; }
        bool IsPositive { get; }
    }
}
