/*
 * Gets the current window through the running application's window wrapper, or null when the
 * application isn't an IApp or its current window isn't a SettingsWindow.
 */
using PelbeVex.Wrappers.Interfaces;
using Application = Microsoft.UI.Xaml.Application;

namespace IXVEVO.PSA.V4.DCALib.Helpers;

public static class ApplicationHelper
{
    public static SettingsWindow? CurrentWindow
    {
        get
        {
            if (Application.Current is IApp currentApp)
            {
                return currentApp.CurrentWindowWrapper.CurrentWindow as SettingsWindow;
            }

            return null;
        }
    }
}
