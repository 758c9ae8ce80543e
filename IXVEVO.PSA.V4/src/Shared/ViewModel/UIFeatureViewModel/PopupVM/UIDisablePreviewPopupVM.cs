/*
 * Builds a popup view model whose title comes from the injected string dictionary under a fixed
 * key.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIDisablePreviewPopupVM : FeaturePopupViewModelBase, IUIDisablePreviewPopupVM
    {
        public UIDisablePreviewPopupVM(IGPDStringDictionary gpdStringDictionary)
        {
            // The title is looked up once, here, and this class never refreshes it.
            Title = gpdStringDictionary.GetString("IDS_DISABLE_PREVIEW_TITLE");
        }
    }
}
