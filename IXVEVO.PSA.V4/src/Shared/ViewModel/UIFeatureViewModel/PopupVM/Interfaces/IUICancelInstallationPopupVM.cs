namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Pop-up that asks whether to cancel the package installation. FeaturePopup picks its content by this type.
    /// </summary>
    public interface IUICancelInstallationPopupVM : IFeaturePopupViewModelBase
    {
    }
}
