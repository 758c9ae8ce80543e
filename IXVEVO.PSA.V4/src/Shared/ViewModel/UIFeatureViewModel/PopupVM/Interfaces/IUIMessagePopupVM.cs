namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for message popup view model.
    /// </summary>
    public interface IUIMessagePopupVM : IFeaturePopupViewModelBase
    {
        /// <summary>
        /// The preset to be displayed in this popup.
        /// </summary>
        string PresetMessage { get; set; }
    }
}
