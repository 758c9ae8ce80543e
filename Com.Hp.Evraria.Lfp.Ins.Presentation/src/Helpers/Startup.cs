/*
 * Starts the program as a single-instance application: Main hands the arguments to a
 * WindowsFormsApplicationBase subclass that runs the WPF App, and later launches reach
 * OnStartupNextInstance, which ignores them.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers
{
    public static class ApplicationStartup
    {
        [STAThread]
        public static void Main(string[] arguments)
        {
            var singleInstanceApplication = new SingleInstanceApplication();
            singleInstanceApplication.Run(arguments);
        }
    }

    class SingleInstanceApplication : WindowsFormsApplicationBase
    {
        App application;

        public SingleInstanceApplication()
        {
            IsSingleInstance = true;
        }

        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            application = new App();
            application.Run();
            // Returning false ends startup once App.Run returns, so the base class starts no
            // Windows Forms message loop of its own.
            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
        }
    }
}
