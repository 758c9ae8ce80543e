namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;

    /// <summary>
    /// ViewModel for Error Installation View.
    /// </summary>
    [CLSCompliant(false)]
    public class ErrorInstallationVM : ViewModelBase
    {
        /// <summary>
        /// The controller is stored but this view model never uses it.
        /// </summary>
        private INavigationController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorInstallationVM"/> class.
        /// </summary>
        /// <param name="controller">Window controller for navigation.</param>
        public ErrorInstallationVM(INavigationController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Gets the name of the application to display.
        /// </summary>
        public static string ApplicationName
        {
            // This is the same name shown by the other installer screens and the splash screen.
            get { return "IXVEVO Click Driver Installer"; }
        }
    }
}
