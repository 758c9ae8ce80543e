namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Pop-up that tells the preview is turned off. FeaturePopup picks its content by this type.
    /// </summary>
    public interface IUIDisablePreviewPopupVM : IFeaturePopupViewModelBase
    {
    }
}
