using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;
using Windows.Graphics;
using Windows.UI.ViewManagement;

namespace IXVEVO.PSA.V4.DCALib.Utility
{
    /// <summary>
    /// Window sizes given in effective pixels at 100% (96 DPI), scaled to the window's display
    /// DPI and the user's text scale (never below 1.0).
    /// </summary>
    public static class WindowSizeHelper
    {
        [DllImport("User32.dll", EntryPoint = "GetDpiForWindow")]
        private static extern int GetDpiForWindow(IntPtr hWnd);

        /// <summary>
        /// For example 752x800 at 150% DPI and text scale 1.0 gives 1128x1200.
        /// </summary>
        public static SizeInt32 GetScaledSize(Window window, int width, int height, out double dpiScale, out double textScale)
        {
            dpiScale = GetDpiForWindow(WinRT.Interop.WindowNative.GetWindowHandle(window)) / 96.0;
            textScale = Math.Max(1.0, new UISettings().TextScaleFactor);
            return new SizeInt32((int)Math.Ceiling(width * dpiScale * textScale), (int)Math.Ceiling(height * dpiScale * textScale));
        }
    }
}
