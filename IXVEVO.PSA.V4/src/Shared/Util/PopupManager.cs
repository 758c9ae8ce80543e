/*
 * Shows a view model inside a new FeaturePopup through the global modal service.
 */
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using IXVEVO.PSA.V4.DCALib.View;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Util
{
    public sealed class PopupManager : IPopupManager
    {
        public PopupManager(IGlobalPopupServices globalPopupServices) {
            this.GlobalPopupServices = globalPopupServices;
        }
        public IGlobalPopupServices GlobalPopupServices { get; }

        public void ShowPopupDialog(object vm, List<IPopupCommand> commands = null)
        {
            var popup = new FeaturePopup
            {
                DataContext = vm,
            };

            // The back-navigation handler ignores the dialog result, so closing the popup reports
            // nothing back to the caller.
            var navigationEventHandler = new BackNavigationEventHandler((DialogResult) =>
            {
                return;
            });
            // With no modal service set, the popup is built but never shown, and no error is
            // raised.
            this.GlobalPopupServices.ModalService?.NavigateTo(popup, navigationEventHandler);
        }
    }
}
