#nullable enable

using System;
using System.Threading;

namespace ClickDownloader
{
    public sealed partial class CarouselPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        private global::ClickDownloader.Model.Interfaces.IDownloaderModel _model;
        private string                   _path;

        public string DontShowAgain => ClickDownloader.Strings.Resources.STR_DONT_SHOW_AGAIN_CHECKBOX;
        public string InstallButtonStr => ClickDownloader.Strings.Resources.STR_INSTALL_BUTTON;
        public string NotNowButtonStr => ClickDownloader.Strings.Resources.STR_NOTNOW_BUTTON;
        public string LearnMoreButtonStr => ClickDownloader.Strings.Resources.STR_LEARNMORE_BUTTON;
        public string DownloadingStr => ClickDownloader.Strings.Resources.STR_DOWNLOADING;
        public string DownloadingSubTextStr => ClickDownloader.Strings.Resources.STR_DOWLOADING_SUB_TEXT;
        public string StepStr => ClickDownloader.Strings.Resources.STR_STEP;
        public string UnableInstallStr => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL;
        public string UnableInstallSubText2Str => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL_SUB_TEXT_2;
        public string UnableInstallSubText1Str => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL_SUB_TEXT_1;
        public string UnableInstallSubText3Str => ClickDownloader.Strings.Resources.STR_UNABLE_INSTALL_SUB_TEXT_3;
        public string UnableInstallSubTextStr => string.Format(UnableInstallSubText2Str, UnableInstallSubText1Str, UnableInstallSubText3Str);

        public CarouselPage()
        {
            InitializeComponent(); 
        }

        public void Initialize(bool dontShowAgainVisible, ViewModel.Interfaces.IMainWindowViewModel viewModel, Model.Interfaces.IDownloaderModel downloaderModel)
        {
            _model = downloaderModel;
            _path  = System.IO.Path.Combine( Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                             "hp", "hpclkdrvawr");

            CheckDontShowAgain.Visibility = (dontShowAgainVisible ? Microsoft.UI.Xaml.Visibility.Visible : Microsoft.UI.Xaml.Visibility.Collapsed);
            DataContext = viewModel;
        }

        private void CheckDontShowAgain_Checked(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            System.IO.Directory.CreateDirectory( System.IO.Path.GetDirectoryName(_path) );
            System.IO.File.Create(_path).Close();
        }

        private void CheckDontShowAgain_Unchecked(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            if ( System.IO.File.Exists(_path) )
                System.IO.File.Delete(_path);
        }

        private void CallError()
        {
            this.DispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () =>
            {
                ErrorPanel.Visibility    = Microsoft.UI.Xaml.Visibility.Visible;
                DownloadPanel.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
                IXVEVO.PSA.V4.DCALib.Helpers.ApplicationHelper.CurrentWindow?.AppWindow.Show();
            });
        }

        private void InstallButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            if (DataContext is not ViewModel.MainWindowViewModel vm)
                return;
            
            IXVEVO.PSA.V4.DCALib.Helpers.ApplicationHelper.CurrentWindow?.AppWindow.Hide();

            Action callError = CallError;

            ErrorPanel.Visibility    = Microsoft.UI.Xaml.Visibility.Collapsed;
            ButtonDock.Visibility    = Microsoft.UI.Xaml.Visibility.Collapsed;
            DownloadPanel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;

            DownloadingText.Text          = Strings.Resources.STR_DOWNLOADING;
            StepsText.Text                = string.Format(Strings.Resources.STR_STEP ?? string.Empty, "1");
            ProgressBarDownloading.IsIndeterminate = false;
            vm.CurrentPercentageDownloaded = 0;
            
            ThreadPool.QueueUserWorkItem(_ =>
            {
                if ( !_model.DownloadClick() )
                {
                    callError();
                    return;
                }

                this.DispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () =>
                {
                    ProgressBarDownloading.IsIndeterminate = true;
                    DownloadingText.Text                   = Strings.Resources.STR_INSTALLING;
                    StepsText.Text                         = string.Format(Strings.Resources.STR_STEP ?? string.Empty, "2");
                });

                if ( !_model.InstallClick() )
                {
                    callError();
                    return;
                }

                Environment.Exit(0);
            });
        }

        private void NotNowButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Close window
            var appWindowId = XamlRoot?.ContentIslandEnvironment?.AppWindowId;
            if (appWindowId != null)
            {
                Microsoft.UI.Windowing.AppWindow? appWindow = Microsoft.UI.Windowing.AppWindow.GetFromWindowId(appWindowId.Value);
                appWindow?.Destroy();
            }
        }

        private void LearnMore_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            _ = System.Diagnostics.Process.Start( new System.Diagnostics.ProcessStartInfo("https://www.printer-vendor.example/go/click") { UseShellExecute = true } );
        }

        private void BlueButton_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            if ( sender is Microsoft.UI.Xaml.Controls.Button button )
                button.Background = (Microsoft.UI.Xaml.Media.Brush)Resources["MouseOverBrush"];
        }

        private void BlueButton_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            if ( sender is Microsoft.UI.Xaml.Controls.Button button )
                button.Background = (Microsoft.UI.Xaml.Media.Brush)Resources["BlueButtonBrush"];
        }

        private void WhiteButton_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            if ( sender is Microsoft.UI.Xaml.Controls.Button button )
                button.Background = (Microsoft.UI.Xaml.Media.Brush)Resources["SkyBlueBrush"];
        }

        private void WhiteButton_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            if ( sender is Microsoft.UI.Xaml.Controls.Button button )
                button.Background = (Microsoft.UI.Xaml.Media.Brush)Resources["TransparentBrush"];
        }

        private void LinkButton_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            WhiteButton_PointerEntered(sender, e);

            if ( sender is Microsoft.UI.Xaml.Controls.Button button )
                button.BorderBrush = (Microsoft.UI.Xaml.Media.Brush)Resources["SkyBlueBrush"];
        }

        private void LinkButton_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            WhiteButton_PointerExited(sender, e);

            if ( sender is Microsoft.UI.Xaml.Controls.Button button )
                button.BorderBrush = (Microsoft.UI.Xaml.Media.Brush)Resources["TransparentBrush"];
        }
            
        internal void ResetElements()
        {
            ErrorPanel.Visibility    = Microsoft.UI.Xaml.Visibility.Collapsed;
            ButtonDock.Visibility    = Microsoft.UI.Xaml.Visibility.Visible;
            DownloadPanel.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        }
    }
}
