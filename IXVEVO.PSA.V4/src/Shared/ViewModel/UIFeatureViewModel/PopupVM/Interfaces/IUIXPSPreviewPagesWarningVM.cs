namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for xps preview pages warning popup view model.
    /// </summary>
    public interface IUIXPSPreviewPagesWarningVM : IFeaturePopupViewModelBase
    {
        /// <summary>
        /// Gets the value when user click checkbox
        /// </summary>
        bool DisablePreview { get; set; }

        /// <summary>
        /// Gets the message text to notify user about xps preview pages.
        /// Make sure it can be consumed by app which means it can be load immediately without any async/await.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Set the result for the xps preview pages warning popup view model.
        /// </summary>
        /// <param name="disablePreview">Whether to disable preview, defaults to false.</param>
        public void SetResult(bool disablePreview = false);
    }
}
