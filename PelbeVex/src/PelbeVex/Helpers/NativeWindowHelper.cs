using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Wrappers;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using WinRT.Interop;
using static PelbeVex.Wrappers.WinUIDllWrapper;

namespace PelbeVex.Helpers
{
    /// <summary>
    /// Static Win32 helpers for owning, centering and enumerating windows through IWinUIDllWrapper.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class NativeWindowHelper
    {
        private static IWinUIDllWrapper _WinUIDll { get; set; } = new WinUIDllWrapper();
        private const int GWL_HWNDPARENT = -8;
        private const uint SWP_NOACTIVATE = 0x10;
        private const uint SWP_SHOWWINDOW = 0x40;
        private const uint GW_HWNDNEXT = 2;

        /// <summary>
        /// Returns null when the process behind the window has gone or cannot be opened.
        /// </summary>
        public static Process GetProcessOfNativeWindow(Window window)
        {
            var hWnd = WindowNative.GetWindowHandle(window);
            uint processId;

            _WinUIDll.GetWindowThreadProcessIdWrapper(hWnd, out processId);

            try
            {
                return ProcessHelper.GetProcessById((int)processId);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Makes the parent window the owner of the dialog and centers the dialog over the parent
        /// when the parent's bounds can be read.
        /// </summary>
        public static void SetUIOverParentWindow(Window window, ulong parentHwnd, AppWindow appWindow)
        {
            var hWnd = WindowNative.GetWindowHandle(window);

            // Get the size of the parent window
            if (_WinUIDll.GetWindowRectWrapper((nint)parentHwnd, out RECT rect))
            {
                // Calculate the center position for the new window
                int width = appWindow.Size.Width;
                int height = appWindow.Size.Height;

                // For example, a parent at Left 100 and Right 900 with a 400-wide dialog gives
                // centeredX = 100 + (800 - 400) / 2 = 300.
                int parentWidth = rect.Right - rect.Left;
                int parentHeight = rect.Bottom - rect.Top;

                // A dialog larger than the parent gives a negative offset, so the dialog extends
                // past the parent's edges.
                int centeredX = rect.Left + (parentWidth - width) / 2;
                int centeredY = rect.Top + (parentHeight - height) / 2;

                // Set the window as a child of the parent window
                _ = _WinUIDll.SetWindowLongPtrWrapper(hWnd, GWL_HWNDPARENT, (nint)parentHwnd);

                // Move and size the new window to be centered within the parent window and always on top
                _ = _WinUIDll.SetWindowPosWrapper(hWnd, (nint)parentHwnd, centeredX, centeredY, width, height, SWP_SHOWWINDOW | SWP_NOACTIVATE);
            }
            else
            {
                // If the parent window size cannot be determined, just set the window as a child

                // Set the window as a child of the parent window
                _ = _WinUIDll.SetWindowLongPtrWrapper(hWnd, GWL_HWNDPARENT, (nint)parentHwnd);
            }
        }

        public static uint GetWindowThreadProcessId(nint hWnd, out uint processId)
        {
            return _WinUIDll.GetWindowThreadProcessIdWrapper(hWnd, out processId);
        }

        public static bool SetParentWindowToForeground(ulong parentHwnd)
        {
            return _WinUIDll.SetForegroundWindowWrapper((nint)parentHwnd);
        }

        /// <summary>
        /// Walks the top-level windows from the top of the z-order and returns the first process
        /// that has a main window title and whose name is not on the shell exclusion list. Returns
        /// all nulls when none is found.
        /// </summary>
        public static (string activeApplication, string windowInFocus, string activeProcessVersion) GetOpenWindowsByZOrder()
        {
            // Track processed processes to avoid duplicates
            HashSet<int> processedPids = new();

            // Get the top window
            var topHwnd = _WinUIDll.GetTopWindowWrapper(IntPtr.Zero);

            // The loop stops when GetWindow returns zero at the end of the list.
            while (topHwnd != IntPtr.Zero)
            {
                try
                {
                    // Get the process ID from the window
                    GetWindowThreadProcessId(topHwnd, out uint pid);
                    // This PID is never added to processedPids, so the duplicate check never skips
                    // anything.
                    int processId = (int)pid;

                    // Skip if we've already processed this process
                    if (processedPids.Contains(processId))
                    {
                        // Get the next window (works for both visible and invisible windows)
                        topHwnd = _WinUIDll.GetWindowWrapper(topHwnd, GW_HWNDNEXT);
                        continue;
                    }

                    // Get the process
                    var process = Process.GetProcessById(processId);
                    var processName = process.ProcessName;
                    var windowTitle = process.MainWindowTitle;

                    var fileVersion = string.Empty;
                    try
                    {
                        // Reading MainModule can be denied for elevated or protected processes, in
                        // which case the version stays empty.
                        fileVersion = process.MainModule?.FileVersionInfo?.FileVersion ?? string.Empty;
                    }
                    catch
                    {
                        fileVersion = string.Empty;
                    }

                    // Add window that has a title (most likely visible)
                    if (!string.IsNullOrEmpty(windowTitle) && processName != "PrintDialog" && processName != "explorer" && processName != "ApplicationFrameHost" && processName != "SearchApp" && processName != "StartMenuExperienceHost" && processName != "ShellExperienceHost")
                    {
                        return (processName, windowTitle, fileVersion);
                    }
                }
                catch (Exception)
                {
                    // Skip this window if there are issues with process access
                }

                // Get the next window
                topHwnd = _WinUIDll.GetWindowWrapper(topHwnd, GW_HWNDNEXT);
            }

            return (null, null, null);
        }

    }
}
