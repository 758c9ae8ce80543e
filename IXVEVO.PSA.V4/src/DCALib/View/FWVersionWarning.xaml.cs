/*
 * Shows a firmware-version warning in a 430 by 220 always-on-top window bound to its popup view
 * model. The constructor loads the XAML before anything else. It then fixes the size and turns off
 * minimizing and maximizing. Last, it assigns the view model as the root element's DataContext.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Runtime.InteropServices.WindowsRuntime;
using WinRT; // required to support Window.As<ICompositionSupportsSystemBackdrop>()
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Graphics;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace IXVEVO.PSA.V4.DCALib.View
{
    public sealed partial class FWVersionWarning : Window
    {
        private readonly IUIFWVersionWarningPopupVM _fwVersionWarningPopupVM;

        public FWVersionWarning(IUIFWVersionWarningPopupVM fwVersionWarningPopupVm)
        {
            this.InitializeComponent();
            // Extends the content into the title bar, so the markup must provide any visible
            // caption itself.
            ExtendsContentIntoTitleBar = true;
            _fwVersionWarningPopupVM = fwVersionWarningPopupVm;

            AppWindow.Resize(new SizeInt32(430, 220));
            // The presenter is cast first because only an OverlappedPresenter exposes the
            // minimize, maximize and topmost switches.
            if (AppWindow.Presenter is OverlappedPresenter overlappedPresenter)
            {
                overlappedPresenter.IsMinimizable = false;
                overlappedPresenter.IsMaximizable = false;
                overlappedPresenter.IsAlwaysOnTop = true;
                // The true argument keeps the window border, and the false argument removes the
                // system title bar.
                overlappedPresenter.SetBorderAndTitleBar(true, false);
            }

            // This must follow InitializeComponent, since only then does Content hold the root
            // element that receives the DataContext.
            if (this.Content is FrameworkElement root) root.DataContext = _fwVersionWarningPopupVM;
        }
    }
}
