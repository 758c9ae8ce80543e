/*
 * Shows one of two pages in a window, chosen by the isVirtualPrinter flag, and connects that page
 * to a shared view model and download model. The constructor builds the installer and downloader
 * from the injected wrappers, combines them into a DownloaderModel, initializes the chosen page
 * and subscribes Page_Loaded to it. When that page loads, the window colors its title bar and
 * sizes itself by which page is visible, scaled by the window's DPI. It then makes the window
 * non-resizable and switches always-on-top on and off. Page_Loaded reads the visibility set in the
 * constructor, so the two must stay in agreement.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ClickDownloader.ViewModel;
using ClickDownloader.Model;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace ClickDownloader
{ 
    public sealed partial class ClickDownloaderWindow : Window
    {
        /// <summary>
        /// Auxiliary External Functions
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetDpiForWindow")]
        private static extern int GetDpiForWindow(IntPtr hWnd);

        /// <summary>
        /// Window Constructor
        /// </summary>
        public ClickDownloaderWindow(bool dontShowAgainVisible, bool isVirtualPrinter, IPathWrapper path, IFileWrapper file, IWrapperFactory wrapperFactory, IProcessStaticWrapper process, IEnvironmentWrapper environment, 
            IRegistry registry, ITaskWrapper task, IPSALogger log, IWebClientWrapper httpWrapper, IRegexWrapper regex, IStringWrapper s, IInt32Wrapper i, IMathWrapper math, IEncodingWrapper encoding, IVersionWrapper version, IArrayWrapper array)
        {
            // Loads the window content
            InitializeComponent();

            // Formats the window
            AppWindow.Title = string.Empty;
            string iconPath = Path.Combine(AppContext.BaseDirectory, "HP.PSA.V4.DCALib\\Asset\\Image\\co_shell_header_logo_img.png");
            // If the asset file is absent, the window keeps its default icon.
            if (File.Exists(iconPath))
            {
                AppWindow.SetIcon(iconPath);
            }

            // Initializes models
            MainWindowViewModel viewModel = new MainWindowViewModel();
            // Hands the view model this window's dispatcher queue, which belongs to the UI thread.
            viewModel.DispatcherQueue = new DispatcherQueueWrapper(this.DispatcherQueue);
            ClickInstaller clickInstaller = new ClickInstaller(path, file, wrapperFactory, process, environment, registry, task, log);
            // The downloader receives the same view model instance that the visible page is
            // initialized with.
            Model.ClickDownloader clickDownloader = new Model.ClickDownloader(httpWrapper, viewModel, path, task, file, regex, s, i, math, encoding, version, array, log);
            DownloaderModel downloaderModel = new DownloaderModel(clickInstaller, clickDownloader, environment, path, log);
            // Only one page is made visible, and Page_Loaded is attached only to that page.
            if (isVirtualPrinter)
            {
                cPage.Visibility = Visibility.Collapsed;
                vPage.Visibility = Visibility.Visible;
                vPage.Initialize(viewModel, downloaderModel);
                vPage.Loaded += this.Page_Loaded;
            }
            else
            {
                cPage.Visibility = Visibility.Visible;
                vPage.Visibility = Visibility.Collapsed;
                // Only cPage takes the dontShowAgainVisible flag.
                cPage.Initialize(dontShowAgainVisible, viewModel, downloaderModel);
                cPage.Loaded += this.Page_Loaded;
            }
        }

        /// <summary>
        /// Auxiliary Functions
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Updates title bar background color to bypass  lummination setting
            var titleBar = this.AppWindow.TitleBar;
            titleBar.BackgroundColor = Windows.UI.Color.FromArgb(255, 239, 240, 242);
            titleBar.ButtonBackgroundColor = Windows.UI.Color.FromArgb(255, 239, 240, 242);

            // Adjusts window size based on content height, accounting for DPI scaling
            int baseHeight = vPage.Visibility == Visibility.Visible ? 580 : 770;
            // Adds 40 to the content height, so the virtual printer page gets 620 and the other
            // page 810.
            int windowHeight = baseHeight + 40;
            int dpi = GetDpiForWindow(WinRT.Interop.WindowNative.GetWindowHandle(this));
            // 96 DPI counts as a scale of 1. At 144 DPI the scale is 1.5, giving 1440 by 930 for
            // vPage or 1440 by 1215 for cPage.
            double scale = dpi / 96.0;
            int width = (int)(960 * scale);
            // The cast to int truncates any fractional pixel.
            int height = (int)(windowHeight * scale);
            AppWindow.Resize(new()
            {
                Width= width,
                Height= height
            });

            // Additional bring to the front logic
            ((AppWindow.Presenter as OverlappedPresenter)!).IsResizable = false;
            ((AppWindow.Presenter as OverlappedPresenter)!).IsAlwaysOnTop = true;
            ((AppWindow.Presenter as OverlappedPresenter)!).IsAlwaysOnTop = false;

            // Resets the carousel pages
            if (cPage.Visibility == Visibility.Visible)
            {
                // This runs on every Loaded event of cPage, so its elements are reset each time it
                // loads.
                cPage.ResetElements();
            }
        }
    }
}
