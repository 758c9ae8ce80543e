/*
 * Main page that stacks modal user controls as popups in ui_MainGrid, keeping one back handler per
 * popup in a stack. NavigateTo disables input on everything already in the grid, pushes the new
 * popup and handler, and the GoBackward overloads remove popups, re-enable the new top element and
 * invoke the matching handlers in LIFO order. Two fixed overlays guide the user through a missing
 * driver package: the package popup, and a confirmation shown when that popup is closed.
 */
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using Microsoft.UI.Windowing;

namespace IXVEVO.PSA.V4.DCALib.View;

public sealed partial class VirtualPrinterMainPage : Page, IModalService
{
    private readonly List<Tuple<object, double>> _groupPosition = [];

    private bool _isErrorVisible = false;
    private readonly UIAdditionalPackageNeededPopupVM _additionalPackageNeededPopupVM;
    private UICancelInstallationPopupVM _cancelInstallationPopupVM;
    private readonly Stack<BackNavigationEventHandler> _backFunctions = new();

    public VirtualPrinterMainPage()
    {
        InitializeComponent();

        // The string dictionary may be null when the singleton is not set. Close on the package
        // popup opens the cancel confirmation rather than closing, while Next hides the package
        // popup.
        _additionalPackageNeededPopupVM = new(VAccessToMVMSingleton.VAccessToMVM?.GpdStringDictionary, null);
        _additionalPackageNeededPopupVM.CloseRequested += (s, e) => AdditionalPackageNeededPopup_CloseClicked(s, new RoutedEventArgs());
        _additionalPackageNeededPopupVM.NextRequested += (s, e) => AdditionalPackageNeededPopup_Closed(s, new RoutedEventArgs());
        ui_AdditionalPackageNeededPopup.DataContext = _additionalPackageNeededPopupVM;

        _cancelInstallationPopupVM = new(VAccessToMVMSingleton.VAccessToMVM?.GpdStringDictionary, null);
        _cancelInstallationPopupVM.CancelRequested += (s, e) => CancelInstallationPopup_CancelClicked(s, new RoutedEventArgs());
        _cancelInstallationPopupVM.ContinueRequested += (s, e) => CancelInstallationPopup_ContinueClicked(s, new RoutedEventArgs());
        ui_CancelInstallationPopup.DataContext = _cancelInstallationPopupVM;

        // Locks the app window: no minimize, maximize or resize, capped at 752x325.
        if (Application.Current is IApp app && app.CurrentWindowWrapper.AppWindow.Presenter is OverlappedPresenter pr)
        {
            pr.IsMinimizable = false;
            pr.IsMaximizable = false;
            pr.IsResizable = false;
            pr.PreferredMaximumHeight = 325;
            pr.PreferredMaximumWidth = 752;
        }
    }

    public void ShowProgress(bool isVisible)
    {
        ui_Progress.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
    }

    private void Grid_MouseUp(object sender, PointerRoutedEventArgs e)
    {
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        // Check if driver was installed for the VP while doing the install
        if (DataContext is IMainWindowViewModel mainVm && !mainVm.IsClickInstalledInVP)
        {
            // Driver installation failed by the time the app launched. Showing additional driver needed popup.
            ui_AdditionalPackageNeededPopupOverlay.Visibility = Visibility.Visible;
        }
    }

    private void AdditionalPackageNeededPopup_Closed(object sender, RoutedEventArgs e)
    {
        ui_AdditionalPackageNeededPopupOverlay.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Leaves the package overlay visible beneath the confirmation, so Cancel returns to it and
    /// Continue hides both.
    /// </summary>
    private void AdditionalPackageNeededPopup_CloseClicked(object sender, RoutedEventArgs e)
    {
        ui_CancelInstallationPopupOverlay.Visibility = Visibility.Visible;
    }

    private void CancelInstallationPopup_CancelClicked(object sender, RoutedEventArgs e)
    {
        ui_CancelInstallationPopupOverlay.Visibility = Visibility.Collapsed;
    }

    private void CancelInstallationPopup_ContinueClicked(object sender, RoutedEventArgs e)
    {
        ui_CancelInstallationPopupOverlay.Visibility = Visibility.Collapsed;
        ui_AdditionalPackageNeededPopupOverlay.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Closes both search suggestion popups so they do not stay floating over other windows.
    /// </summary>
    private void Window_Deactivated(object sender, EventArgs e)
    {
        if (DataContext is IMainWindowViewModel mainWindowsVm &&
            mainWindowsVm.SearchUIFeatureVM != null)
        {
            mainWindowsVm.SearchUIFeatureVM.RecentSearchListPopupOpen = false;
            mainWindowsVm.SearchUIFeatureVM.SearchListPopupOpen = false;
        }
    }

    private void Window_LocationChanged(object sender, EventArgs e)
    {
        //As this windows is non-movable, Location changed is triggered when window is brought back from taskbar
        if (DataContext is IMainWindowViewModel mainWindowsVm &&
            mainWindowsVm.SearchUIFeatureVM != null)
        {
            mainWindowsVm.SearchUIFeatureVM.RecentSearchListPopupOpen = false;
            mainWindowsVm.SearchUIFeatureVM.SearchListPopupOpen = false;
        }
    }

    /// <summary>
    /// A call with only the bool binds to this overload rather than the defaulted one, since C#
    /// prefers the candidate needing no default arguments. If removing the top popup leaves the
    /// grid empty, it returns before popping, so that popup's handler stays on the stack uninvoked.
    /// </summary>
    public void GoBackward(bool dialogReturnValue)
    {
        if (ui_MainGrid.Children.Count == 0)
        {
            return;
        }
        
        if (ui_MainGrid.Children[^1] is Popup popup)
        {
            popup.IsOpen = false;
        }
        ui_MainGrid.Children.RemoveAt(ui_MainGrid.Children.Count - 1);

        if (ui_MainGrid.Children.Count == 0)
        {
            return;
        }

        var lastElement = ui_MainGrid.Children[^1];
        if (lastElement != null)
        {
            lastElement.IsHoldingEnabled = true;
            lastElement.IsRightTapEnabled = true;
            lastElement.IsTapEnabled = true;
            lastElement.IsDoubleTapEnabled = true;
            lastElement.IsHitTestVisible = true;
        }

        var backFunction = _backFunctions.Pop();
        backFunction?.Invoke(dialogReturnValue);
    }

    /// <summary>
    /// Every child, not just the top one, has input disabled, so only the new popup takes taps and
    /// hit tests until GoBackward restores the element below it.
    /// </summary>
    public void NavigateTo(UserControl userControl, BackNavigationEventHandler backNavigationEventHandler)
    {
        foreach (UIElement child in ui_MainGrid.Children)
        {
            child.IsHoldingEnabled = false;
            child.IsRightTapEnabled = false;
            child.IsTapEnabled = false;
            child.IsDoubleTapEnabled = false;
            child.IsHitTestVisible = false;
        }

        // Measuring with infinite space yields the control's natural size; it is then stretched to
        // at least the grid's size.
        userControl.Measure(new Windows.Foundation.Size(double.PositiveInfinity, double.PositiveInfinity));
        var desiredSize = userControl.DesiredSize;
        var popupWidth = Math.Max(ui_MainGrid.ActualWidth, desiredSize.Width);
        var popupHeight = Math.Max(ui_MainGrid.ActualHeight, desiredSize.Height);
        userControl.Width = popupWidth;
        userControl.Height = popupHeight;

        // Offsets centre the popup on the grid, and may go negative. Example: grid 752x325,
        // control wanting 600x400 gives 752x400 with offsets 0 and -37.5. Not constraining to root
        // bounds lets it extend past the window.
        var popup = new Popup
        {
            Child = userControl,
            ShouldConstrainToRootBounds = false,
            HorizontalOffset = (ui_MainGrid.ActualWidth - popupWidth) / 2,
            VerticalOffset = (ui_MainGrid.ActualHeight - popupHeight) / 2
        };

        ui_MainGrid.Children.Add(popup);
        popup.IsOpen = true;
        userControl.Loaded += PopupUserControl_Loaded;
        // One handler is pushed per popup; each GoBackward pops one per step removed.
        _backFunctions.Push(backNavigationEventHandler);
    }

    /// <summary>
    /// Runs once per control: it detaches itself before moving focus into the popup.
    /// </summary>
    private void PopupUserControl_Loaded(object sender, RoutedEventArgs e)
    {
        if (sender is FrameworkElement frameworkElement)
        {
            frameworkElement.Loaded -= PopupUserControl_Loaded;
            UserControlHelper.FocusControl(frameworkElement);
        }
    }

    /// <summary>
    /// Removes the top backStepsCount children, then pops that many handlers. Values below 1 act as
    /// 1. Example with 5 children and 3 steps: index 5-3=2 is removed, then 4-2=2, then 3-1=2,
    /// clearing children 2 to 4. The grid must keep at least one child, and the stack must hold at
    /// least stepsToPop handlers.
    /// </summary>
    public void GoBackward(bool dialogReturnValue, int backStepsCount = 1)
    {
        var stepsToPop = Math.Max(backStepsCount, 1);
        if (backStepsCount > 1)
        {
            for (var i = backStepsCount; i > 0; i--)
            {
                int index = ui_MainGrid.Children.Count - backStepsCount;
                if (ui_MainGrid.Children[index] is Popup popup)
                {
                    popup.IsOpen = false;
                }
                ui_MainGrid.Children.RemoveAt(index);
                backStepsCount--;
            }
        }
        else
        {
            if (ui_MainGrid.Children[^1] is Popup popup)
            {
                popup.IsOpen = false;
            }
            ui_MainGrid.Children.RemoveAt(ui_MainGrid.Children.Count - 1);
        }
        
        var lastElement = ui_MainGrid.Children[^1];
        if (lastElement != null)
        {
            lastElement.IsHoldingEnabled = true;
            lastElement.IsRightTapEnabled = true;
            lastElement.IsTapEnabled = true;
            lastElement.IsDoubleTapEnabled = true;
            lastElement.IsHitTestVisible = true;
        }

        // Handlers are invoked newest first, each receiving the same dialogReturnValue.
        for (var j = 0; j < stepsToPop; j++)
        {
            var backFunction = _backFunctions.Pop();
            backFunction?.Invoke(dialogReturnValue);
        }
    }

    /// <summary>
    /// Exits the whole application, not only this window.
    /// </summary>
    public void WindowClose()
    {
        Application.Current.Exit();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // Exits only when the error state flag is set.
        if (_isErrorVisible)
        {
            WindowClose();
        }
        
    }
}
