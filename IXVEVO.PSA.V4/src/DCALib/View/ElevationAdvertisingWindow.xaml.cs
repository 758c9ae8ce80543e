/*
 * Shows a small, always-on-top window whose XAML content binds to a rendering-engine info popup
 * view model. The constructor first loads the XAML, then sizes the window and restricts its
 * presenter. Last, it hands the view model to the root element, so every binding in the markup
 * resolves against it.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System.Runtime.InteropServices.WindowsRuntime;
using WinRT; // required to support Window.As<ICompositionSupportsSystemBackdrop>()
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Graphics;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace IXVEVO.PSA.V4.DCALib.View
{
    public sealed partial class ElevationAdvertisingWindow : Window
    {
        private readonly IUIRenderingEngineInfoPopupVM _popupVM;

        public ElevationAdvertisingWindow(IUIRenderingEngineInfoPopupVM popupVM)
        {
            this.InitializeComponent();
            // Lets the XAML content draw into the title bar area instead of under the system
            // caption.
            ExtendsContentIntoTitleBar = true;
            _popupVM = popupVM;

            AppWindow.Resize(new SizeInt32(430, 250));
            // These settings apply only when the window uses the overlapped presenter; with any
            // other presenter the window keeps its default controls.
            if (AppWindow.Presenter is OverlappedPresenter overlappedPresenter)
            {
                overlappedPresenter.IsMinimizable = false;
                overlappedPresenter.IsMaximizable = false;
                overlappedPresenter.IsAlwaysOnTop = true;
                // Keeps the border but hides the title bar, so the XAML content forms the top
                // edge.
                overlappedPresenter.SetBorderAndTitleBar(true, false);
            }

            // Content exists only after InitializeComponent has run; if the root is not a
            // FrameworkElement, no DataContext is set and bindings stay empty.
            if (this.Content is FrameworkElement root) root.DataContext = _popupVM;
        }
    }
}
