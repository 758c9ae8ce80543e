/*
 * Shows a view model as a popup dialog; the commands list is optional and defaults to null.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IPopupManager
    {
        IGlobalPopupServices GlobalPopupServices { get; }
        void ShowPopupDialog(object vm, List<IPopupCommand> commands = null);
    }
}
