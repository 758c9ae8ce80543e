/*
 * Drives a two-step download-then-install flow from a WinUI page. The Install handler shows the
 * progress panel, then a thread-pool work item calls the downloader model's DownloadClick and
 * InstallClick in order, marshalling each UI change back through the page's DispatcherQueue. A
 * false result from either step swaps in the error panel, while success, like the Not Now button,
 * ends the process with exit code 0. Initialize must run before Install is clicked, because the
 * work item reads the model field it sets. The other handlers swap button brushes from the page
 * resources on pointer enter and exit, and the properties expose localized strings.
 */
namespace ClickDownloader 
{
    using Microsoft.UI.Dispatching;
    using Microsoft.UI.Xaml;
    using Microsoft.UI.Xaml.Controls;
    using Microsoft.UI.Xaml.Input;
    using Microsoft.UI.Xaml.Media.Imaging;
    using Microsoft.UI.Xaml.Shapes;
    using ClickDownloader.Model.Interfaces;
    using ClickDownloader.Strings;
    using ClickDownloader.ViewModel;
    using ClickDownloader.ViewModel.Interfaces;
    using System;
    using System.Diagnostics;
    using System.Threading;
    using Windows.ApplicationModel.Resources.Core;
    using Windows.Storage.Streams;

    /// <summary>
    /// Virtual Printer Downloader Page.
    /// </summary>
    public sealed partial class VirtualPrinterDownloaderPage : Page
    {
        // Models
        private IDownloaderModel _model;

        // Output strings
        public string LearnMoreButtonStr { get => ClickDownloader.Strings.Resources.STR_LEARNMORE_BUTTON; }
        public string NotNowButtonStr { get => ClickDownloader.Strings.Resources.STR_NOTNOW_BUTTON; }
        public string InstallButtonStr { get => ClickDownloader.Strings.Resources.STR_INSTALL_BUTTON; }
        public string InstalledStr { get => ClickDownloader.Strings.Resources.STR_INSTALLED; }
        public string ToInstallStr { get => ClickDownloader.Strings.Resources.STR_TO_INSTALL; }
        public string ClickPrintConnectorTitleStr { get => ClickDownloader.Strings.Resources.STR_CLICK_PRINT_CONNECTOR_TITLE; }
        public string ClickPrintConnectorDescriptionStr { get => ClickDownloader.Strings.Resources.STR_CLICK_PRINT_CONNECTOR_DESCRIPTION; }
        public string ClickAppTitleStr { get => ClickDownloader.Strings.Resources.STR_CLICK_APP_TITLE; }
        public string ClickAppDescriptionStr { get => ClickDownloader.Strings.Resources.STR_CLICK_APP_DESCRIPTION; }
        public string DownloadingStr { get => ClickDownloader.Strings.Resources.STR_DOWNLOADING; }
        public string DownloadingSubTextStr { get => ClickDownloader.Strings.Resources.STR_DOWLOADING_SUB_TEXT; }
        public string StepStr { get => ClickDownloader.Strings.Resources.STR_STEP; }
        public string UnableInstallStr { get => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL; }
        public string UnableInstallSubText2Str { get => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL_SUB_TEXT_2; }
        public string UnableInstallSubText1Str { get => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL_SUB_TEXT_1; }
        public string UnableInstallSubText3Str { get => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL_SUB_TEXT_3; }
        /// <summary>
        /// Uses sub text 2 as the format string, filling its {0} and {1} placeholders with sub
        /// texts 1 and 3; a placeholder index of 2 or more in that string makes string.Format throw
        /// FormatException.
        /// </summary>
        public string UnableInstallSubTextStr { get => string.Format(UnableInstallSubText2Str, UnableInstallSubText1Str, UnableInstallSubText3Str); }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualPrinterDownloaderPage"/> class.
        /// </summary>
        public VirtualPrinterDownloaderPage()
        {
            // Must come before the image assignment, because the HeaderImage element is created by
            // the generated XAML code called here.
            this.InitializeComponent();

            // Header image
            this.HeaderImage.Source = GetBitmapImage("Files/ClickDownloader/Properties/Resources/3.png");
        }

        /// <summary>
        /// Initializes this page.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="downloaderModel">The downloader model.</param>
        public void Initialize(IMainWindowViewModel viewModel, IDownloaderModel downloaderModel)
        {
            // Stored for the background work item, which dereferences it without a null check.
            _model = downloaderModel;
            // InstallButton_Click only proceeds when this object is a concrete
            // MainWindowViewModel, not merely any IMainWindowViewModel.
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Shows the error panel instead of the download panel.
        /// </summary>
        private void CallError()
        {
            // Called from the worker thread, so the panel swap is queued onto the UI thread; the
            // bool that TryEnqueue returns is ignored.
            this.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
            {
                this.ErrorPanel.Visibility = Visibility.Visible;
                this.DownloadPanel.Visibility = Visibility.Collapsed;
            });
        }
        /// <summary>
        /// Looks up a packaged resource by its path in the main resource map and decodes its stream
        /// into a BitmapImage.
        /// </summary>
        private BitmapImage GetBitmapImage(string resourceName)
        {
            var task = ResourceManager.Current.MainResourceMap.GetValue(resourceName).GetValueAsStreamAsync().AsTask();
            // Blocks the caller, the UI thread when called from the constructor, until the stream
            // is ready; a failed lookup surfaces here as an AggregateException.
            task.Wait();
            using IRandomAccessStream irs = task.Result;
            BitmapImage img = new BitmapImage();
            img.SetSource(irs);

            return img;
        }

        // Events
        private void InstallButton_Click(object sender, RoutedEventArgs e)
        {
            // Check the view model
            if (this.DataContext as MainWindowViewModel is not MainWindowViewModel viewModel)
            {
                // With no view model to reset the percentage on, the click does nothing.
                return;
            }

            // Call error method
            var callError = new Action(CallError);

            // Panel
            this.ErrorPanel.Visibility = Visibility.Collapsed;
            // Nothing on this page makes the button dock visible again, even after an error, so
            // Install runs at most once per page.
            this.ButtonDock.Visibility = Visibility.Collapsed;
            this.DownloadPanel.Visibility = Visibility.Visible;
            this.DownloadingText.Text = Strings.Resources.STR_DOWNLOADING;
            // STR_STEP is a format string whose {0} gets the step number, "1" for download and "2"
            // for install; a null resource becomes an empty string, since string.Format throws
            // ArgumentNullException on a null format.
            this.StepsText.Text = String.Format(Strings.Resources.STR_STEP ?? String.Empty, "1");
            // The download step is shown as determinate and starts from a percentage reset to 0;
            // the install step later switches the bar to indeterminate.
            this.ProgressBarDownloading.IsIndeterminate = false;
            viewModel.CurrentPercentageDownloaded = 0;

            // Download
            ThreadPool.QueueUserWorkItem(_ =>
            {
                // Runs on a pool thread so the blocking download and install calls do not freeze
                // the UI; these model calls report failure by returning false.
                if (!_model.DownloadClick())
                {
                    callError();
                    return;
                }

                // Set the install title
                this.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
                {
                    // No percentage is set for the install step here, so the bar only shows
                    // activity.
                    this.ProgressBarDownloading.IsIndeterminate = true;
                    this.DownloadingText.Text = Strings.Resources.STR_INSTALLING;
                    this.StepsText.Text = String.Format(Strings.Resources.STR_STEP ?? String.Empty, "2");
                });

                // Install
                if (!_model.InstallClick())
                {
                    // The title update above is only queued, so InstallClick may already be
                    // running before the installing text appears; on success the process exits
                    // with code 0 after this check.
                    callError();
                    return;
                }

                // Close app
                Environment.Exit(0);
            });
        }
        /// <summary>
        /// Ends the whole process with exit code 0 rather than only closing this page.
        /// </summary>
        private void NotNowButton_Click(object sender, RoutedEventArgs e)
        {
            // Close app
            Environment.Exit(0);
        }
        private void LearnMore_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute lets the shell open the address with its default handler; without it
            // .NET would try to start the address as an executable.
            Process.Start(new ProcessStartInfo("https://www.printvendor.example/go/click") { UseShellExecute = true });
        }
        private void BlueButton_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Button button)
            {
                return;
            }

            // The as-cast leaves the background null if the resource under this key is not a
            // Brush.
            button.Background = Resources["MouseOverBrush"] as Microsoft.UI.Xaml.Media.Brush;
        }
        private void BlueButton_PointerExited(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Button button)
            {
                return;
            }

            // Restores the resting blue brush, undoing BlueButton_PointerEntered.
            button.Background = Resources["BlueButtonBrush"] as Microsoft.UI.Xaml.Media.Brush;
        }
        private void WhiteButton_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Button button)
            {
                return;
            }

            // White buttons get a sky-blue hover background.
            button.Background = Resources["SkyBlueBrush"] as Microsoft.UI.Xaml.Media.Brush;
        }
        private void WhiteButton_PointerExited(object sender, PointerRoutedEventArgs e)
        {
            if (sender is not Button button)
            {
                return;
            }

            // Returns the white button to a transparent background on exit.
            button.Background = Resources["TransparentBrush"] as Microsoft.UI.Xaml.Media.Brush;
        }
        private void LinkButton_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Reuses the white-button hover background, then also colours the border; each method
            // does its own Button check.
            WhiteButton_PointerEntered(sender, e);

            if (sender is not Button button)
            {
                return;
            }

            button.BorderBrush = Resources["SkyBlueBrush"] as Microsoft.UI.Xaml.Media.Brush;
        }
        private void LinkButton_PointerExited(object sender, PointerRoutedEventArgs e)
        {
            // Clears the background like a white button, then resets the border.
            WhiteButton_PointerExited(sender, e);

            if (sender is not Button button)
            {
                return;
            }

            // The border rests on the blue brush, not the sky-blue one used while hovering.
            button.BorderBrush = Resources["BlueButtonBrush"] as Microsoft.UI.Xaml.Media.Brush;
        }
    }
}
