/*
 * Declares the supported window size types and an interface through which other code reads the one
 * that fits the current environment.
 */
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.DCALib.View.Controls;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Media;
using PelbeVex.Helpers;
using PelbeVex.Wrappers;
using Windows.ApplicationModel.DataTransfer;
using Windows.ApplicationModel.Resources;
using Windows.Globalization;
using Windows.Graphics;
using Windows.Storage;
using Windows.System.Diagnostics;
using Windows.UI.Popups;
using Windows.UI.ViewManagement;
using Microsoft.UI.Xaml.Automation;

namespace IXVEVO.PSA.V4.DCALib
{
    /// <summary>
    /// Supported window sizes
    /// </summary>
    public enum WindowSizeType
    {
        /// <summary>
        /// WINDOW_WIDTH_MIN x WINDOW_HEIGHT_MIN
        /// </summary>
        H665 = 665,

        /// <summary>
        /// (WINDOW_WIDTH_MAX - 16) x (WINDOW_HEIGHT_MAX - 39)
        /// </summary>
        H768 = 768,
    }

    /// <summary>
    /// Implementers expose only a read-only choice; how that choice is made is left to the
    /// implementing class.
    /// </summary>
    public interface IMainWindowEnvironment
    {
        /// <summary>
        /// Each enum member's numeric value is the height in its name, so casting H768 to int gives
        /// 768.
        /// </summary>
        public WindowSizeType ProperWindowSizeType { get; }
    }
}
