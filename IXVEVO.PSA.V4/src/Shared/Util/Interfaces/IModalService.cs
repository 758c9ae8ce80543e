using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    /// <summary>
    /// Receives the result of the dialog when navigation goes back.
    /// </summary>
    public delegate void BackNavigationEventHandler(bool dialogReturn);

    /// <summary>
    /// Navigation stack for modal user controls.
    /// </summary>
    public interface IModalService
    {
        /// <summary>
        /// Navigates the specified user control.
        /// </summary>
        /// <param name="userControl">The user control.</param>
        /// <param name="backNavigationEventHandler">The back navigation event handler.</param>
        void NavigateTo(UserControl userControl, BackNavigationEventHandler backNavigationEventHandler);
        /// <summary>
        /// Navigates the backward.
        /// </summary>
        /// <param name="dialogReturnValue">if set to <c>true</c> [dialog return value].</param>
        void GoBackward(bool dialogReturnValue = false, int backStepsCount = 1);
    }


}
