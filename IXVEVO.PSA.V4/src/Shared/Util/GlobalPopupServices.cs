/*
 * Returns the modal service of the open settings window, preferring the regular settings window
 * over the virtual printer one, or null when neither is open.
 */
using IXVEVO.PSA.V4.DCALib;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Util;

public class GlobalPopupServices : IGlobalPopupServices
{
    public IModalService? ModalService
    {
        get
        {
            if (SettingsWindow.Current != null)
                return SettingsWindow.Current.MainPageView;
            if (VirtualPrinterSettingsWindow.Current != null)
                return VirtualPrinterSettingsWindow.Current.MainPageView;
            return null;
        }
    }
}
