/*
 * Hosts a queue-selection page in its own window. Navigation passes a view model, optionally
 * paired with the host Window, which is then titled from the view model, sized and locked down.
 * The Window is kept so the custom close button can close it.
 */
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using IXVEVO.PSA.V4.DCALib.ViewModel.Interface;

namespace IXVEVO.PSA.V4.DCALib.View;

public sealed partial class QueueSelection : Page
{

    /// <summary>
    /// Set only for the tuple form of the navigation parameter; with a view model alone it stays
    /// null and the close button does nothing.
    /// </summary>
    private Window? _hostWindow;

    public QueueSelection()
    {
        InitializeComponent();
    }


    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        // Expect a (Window, view model) tuple or a view model alone from navigation
        if (e.Parameter is System.Runtime.CompilerServices.ITuple tuple &&
            tuple.Length == 2 &&
            tuple[0] is Window window &&
            tuple[1] is IQueueSelectionViewModel vm)
        {
            DataContext = vm;
            _hostWindow = window;
            window.Title = vm.Title;
            ConfigureHostWindow(window);
        }
        else if (e.Parameter is IQueueSelectionViewModel fallbackVm)
        {
            DataContext = fallbackVm;
        }

        base.OnNavigatedTo(e);
    }

    /// <summary>
    /// Fixes the window at 565x830 with no minimize, maximize or resize, and removes the system
    /// title bar while keeping the border, so AppTitleBar becomes the drag region.
    /// </summary>
    private void ConfigureHostWindow(Window hostWindow)
    {
        hostWindow.AppWindow.Resize(new Windows.Graphics.SizeInt32(565, 830));

        hostWindow.ExtendsContentIntoTitleBar = true;
        hostWindow.SetTitleBar(AppTitleBar);

        if (hostWindow.AppWindow.Presenter is OverlappedPresenter presenter)
        {
            presenter.IsMinimizable = false;
            presenter.IsMaximizable = false;
            presenter.IsResizable = false;
            presenter.SetBorderAndTitleBar(hasBorder: true, hasTitleBar: false);
        }
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        _hostWindow?.Close();
    }
    private void Button_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is IQueueSelectionViewModel vm)
        {
            // The result of this call is not used here; the view model acts on the selection
            // itself.
            vm.GetSelectedIppPrintDevice();
        }
    }
}
