namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for rendering engine info popup view model.
    /// </summary>
    public interface IUIRenderingEngineInfoPopupVM : IFeaturePopupViewModelBase
    {
        /// <summary>
        /// The heading to be displayed in this popup.
        /// </summary>
        string Heading { get; set; }

        /// <summary>
        /// The message body to be displayed in this popup.
        /// </summary>
        string Body { get; set; }
    }
}
