using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for firmware version warning popup view model.
    /// </summary>
    public interface IUIFWVersionWarningPopupVM : IFeaturePopupViewModelBase
    {
        /// <summary>
        /// Gets the message text to notify user about the firmware version issue.
        /// Make sure it can be consumed by UWP App which means it can be load immediately without any async/await.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the support text when user click "Learn More".
        /// </summary>
        string SupportText { get; }

        /// <summary>
        /// Gets the link to support page when user click "Learn More".
        /// </summary>
        string SupportUri { get; }

        /// <summary>
        /// Initialize the viewmodel.
        /// </summary>
        /// <remarks>Make sure it does nothing async.</remarks>
        /// <param name="queueName">Printer queue name.</param>
        /// <param name="window">The <see cref="ICurrentWindowWrapper"/> instance to handle UI dispatch.</param>
        void Init(string queueName, ICurrentWindowWrapper window);
    }
}
