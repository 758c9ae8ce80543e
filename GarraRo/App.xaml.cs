using GarraRo.View;
using IXVEVO.PSA.PELMELIAPrintLib;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Windows.AppLifecycle;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Activation;
using Windows.Devices.Printers;
using Windows.Graphics.Printing.PrintSupport;

namespace GarraRo
{
    /// <summary>
    /// The packaged app. Windows starts it for the print settings dialog, the job UI, a launch or a
    /// toast click; each activation goes to the print support application, which opens its window.
    /// </summary>
    public partial class App : Application, IApp
    {
        private IPrintSupportApplication _printSupportApplication;

        /// <summary>
        /// The window the print support application sets; 001 reads it through Application.Current.
        /// </summary>
        public ICurrentWindowWrapper CurrentWindowWrapper { get; } = new CurrentWindowWrapper();

        public App()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The settings dialog of a virtual printer goes to the virtual printer application, every
        /// other activation to the printer one, with the activation's own arguments.
        /// </summary>
        protected override void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
        {
            var activatedArgs = AppInstance.GetCurrent().GetActivatedEventArgs().Data as IActivatedEventArgs;
            if ((activatedArgs as PrintSupportSettingsActivatedEventArgs)?.Session.SessionInfo.Printer.DeviceKind == IppPrintDeviceKind.VirtualPrinter)
            {
                _printSupportApplication = new VirtualPrinterPrintSupportApplication(CurrentWindowWrapper, Navigate);
            }
            else
            {
                _printSupportApplication = new PrintSupportApplication(CurrentWindowWrapper, Navigate);
            }
            UnhandledException += _printSupportApplication.OnUnhandledException;
            _printSupportApplication.OnLaunched(activatedArgs);
        }

        /// <summary>
        /// A plain launch shows the app's page with the launch arguments.
        /// </summary>
        private static void Navigate(Frame frame, string arguments)
        {
            frame.Navigate(typeof(AppInfoPage), arguments);
        }
    }
}
