using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Views;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers
{
    /// <summary>
    /// Initializes and displays the splash screen window.
    /// </summary>
    public static class AppSplashScreen
    {
        /// <summary>
        /// The lock, together with the volatile field, makes sure only one splash window is ever
        /// created, even when threads race on the first access.
        /// </summary>
        static readonly object sync = new object();
        static volatile SplashScreenWindow instanceSplashScreen;

        /// <summary>
        /// Gets the instance splash screen.
        /// </summary>
        public static SplashScreenWindow InstanceSplashScreen
        {
            get
            {
                if (instanceSplashScreen == null)
                {
                    lock (sync)
                    {
                        if (instanceSplashScreen == null) instanceSplashScreen = new SplashScreenWindow();
                    }
                }

                return instanceSplashScreen;
            }
        }

        /// <summary>
        /// Initializes the splash screen window and shows it.
        /// </summary>
        public static void InitializeSplashScreen()
        {
            var splashScreenViewModel = new SplashScreenVM();

            var splashScreen = InstanceSplashScreen;
            HPDIntegratedInstallerLogger.Logger.Debug("Event Subscription - SplashScreenWindow.Closed");
            // Closing the splash shuts down the dispatcher of the thread that runs this method, so
            // call it on the splash screen's own thread.
            splashScreen.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);

            //set the data context and load the window
            splashScreen.DataContext = splashScreenViewModel;

            //center and show the window
            splashScreen.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            splashScreen.Show();
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public static void Close()
        {
            // Close can be called from any thread. Off the window's thread it is queued, so it
            // returns before the window has closed.
            if (InstanceSplashScreen.Dispatcher.CheckAccess())
            {
                InstanceSplashScreen.Close();
            }
            else
            {
                InstanceSplashScreen.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => InstanceSplashScreen.Close()));
            }
        }
    }
}
