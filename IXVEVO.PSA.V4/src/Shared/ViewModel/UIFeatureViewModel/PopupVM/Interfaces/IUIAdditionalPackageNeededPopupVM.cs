namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Pop-up that asks the user to install an extra package. FeaturePopup picks its content by this type.
    /// </summary>
    public interface IUIAdditionalPackageNeededPopupVM : IFeaturePopupViewModelBase
    {
    }
}
