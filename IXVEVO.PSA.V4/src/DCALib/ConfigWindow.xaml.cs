/*
 * Builds a fixed-size window: the constructor loads the XAML content, sizes the app window to 752
 * by 800, extends content into the title bar and locks the window frame.
 */
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Foundation;

namespace IXVEVO.PSA.V4.DCALib
{
    public sealed partial class ConfigWindow : Window
    {
        public ConfigWindow()
        {
            this.InitializeComponent();
            this.Closed += OnClosed;
            this.AppWindow.Resize(new Windows.Graphics.SizeInt32(752, 800));
            this.ExtendsContentIntoTitleBar = true;
            // Only an overlapped presenter exposes these switches, so windows with any other
            // presenter keep their default frame behaviour.
            if (this.AppWindow.Presenter is OverlappedPresenter presenter)
            {
                presenter.IsResizable = false;
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
            }
        }

        private void OnClosed(object sender, WindowEventArgs args)
        {
        }
    }
}
