using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIDisablePreviewPopupVM : FeaturePopupViewModelBase, IUIDisablePreviewPopupVM
    {
        public UIDisablePreviewPopupVM()
        {
            // Title holds a string ID rather than resolved text, unlike the other popups that look
            // it up through the string dictionary.
            Title = "IDS_DISABLE_PREVIEW_TITLE";
        }
    }
}
