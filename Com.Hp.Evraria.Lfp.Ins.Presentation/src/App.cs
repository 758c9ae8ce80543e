/*
 * Starts the installer: it sets up logging and the string table, loads the installer
 * configuration, and then builds the wizard while a splash screen runs on its own thread. The
 * splash thread signals once the splash is initialised. The UI thread waits for that signal before
 * closing the splash, so the close never runs before the splash exists.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Views;
using log4net.Config;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation
{
    /// <summary>
    /// The installer: reads its configuration, shows the splash screen on its own thread while the
    /// wizard is built, then shows the wizard.
    /// </summary>
    public class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // log4net reads the entry assembly's own config file, e.g. Installer.exe gives
            // Installer.exe.config beside it.
            XmlConfigurator.Configure(new FileInfo(Assembly.GetEntryAssembly().Location + ".config"));
            ServiceLocator.RegisterService<ILiteralStringLocator>(new LiteralStringLocator());
            // The configuration file sits in config\ one folder above the assembly's folder,
            // matching the layout used by InstallerFolders.
            string auxConfigPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\..\\config\\InstallerConfiguration.xml";
            HPDIntegratedInstallerLogger.Logger.Info("App:OnStartup() ---> auxConfigPath:" + auxConfigPath);
            ConfigManager.Deserialize<ConfigData>(auxConfigPath);

            var splashShown = new ManualResetEventSlim();
            var splashThread = new Thread(() =>
            {
                AppSplashScreen.InitializeSplashScreen();
                splashShown.Set();
                // Keeps a message loop running on this thread so the splash window stays
                // responsive while the UI thread builds the wizard.
                Dispatcher.Run();
            });
            // WPF windows need an STA thread.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();

            var viewModel = new WizardFirstInstallationVM();
            var wizard = new WizardFirstInstallationView(viewModel) { DataContext = viewModel };
            // Blocks until the splash thread has finished InitializeSplashScreen.
            splashShown.Wait();
            AppSplashScreen.Close();
            wizard.Show();
        }
    }
}
