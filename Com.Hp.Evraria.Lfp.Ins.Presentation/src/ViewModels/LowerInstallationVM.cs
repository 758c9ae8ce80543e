namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using System.Globalization;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces;

    /// <summary>
    /// ViewModel for Error Installation View.
    /// </summary>
    [CLSCompliant(false)]
    public class LowerInstallationVM : ViewModelBase
    {
        private INavigationController controller;
        private RelayCommand openNavigationCommand;
        private ILiteralStringLocator locator;

        /// <summary>
        /// Initializes a new instance of the <see cref="LowerInstallationVM"/> class.
        /// </summary>
        /// <param name="controller">Window controller for navigation.</param>
        public LowerInstallationVM(INavigationController controller)
        {
            this.controller = controller;

            // The constructor always leaves the locator from the service locator here, because the
            // field is still null at this point.
            if (this.locator == null)
            {
                this.locator = ServiceLocator.GetService<ILiteralStringLocator>();
            }
        }

        /// <summary>
        /// Gets the name of the application to display.
        /// </summary>
        public static string ApplicationName
        {
            get { return "IXVEVO Click Driver Installer"; }
        }

        /// <summary>
        /// Gets the open navigation command.
        /// </summary>
        /// <value>The open navigation command.</value>
        public ICommand OpenNavigationCommand
        {
            get
            {
                if (this.openNavigationCommand == null)
                {
                    this.openNavigationCommand = new RelayCommand(
                        (param) =>
                        {
                            new Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities.OpenNavigationCommand().DoDisplayUrl(param);
                        });
                }

                return this.openNavigationCommand;
            }
        }

        /// <summary>
        /// Gets the message with the latest and the installed versions of the installer.
        /// </summary>
        public string MessageVersionInstallers
        {
            get { return this.MakeMessageVersionText(); }
        }

        /// <summary>
        /// Gets or sets the object to get localized text.
        /// </summary>
        protected ILiteralStringLocator Locator { get => this.locator; set => this.locator = value; }

        /// <summary>
        /// Method to make the version text of installer.
        /// </summary>
        /// <returns>Error String.</returns>
        public string MakeMessageVersionText()
        {
            string errorString = string.Empty;
            // The installed version is read from the 32-bit registry view under the local machine
            // key, in the subkey named after the configured product.
            string hpDesignejtRegistryPath = "SOFTWARE\\IXVEVO\\IXVEVO Large Format Installer\\Products";
            string product = ConfigManager.ConfigData.Product;
            string completeInstallerRegistryPath = hpDesignejtRegistryPath + "\\" + product;
            string latestVersion = ConfigManager.ConfigData.Version;
            // ToString is called on the result directly, so a missing registry value shows up as
            // an exception here rather than as an empty version.
            string oldVersion = HPDesignjetModifyRegistry.ReadRegisterEntry("Installer Version", completeInstallerRegistryPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, Microsoft.Win32.RegistryView.Registry32).ToString();
            // Without a locator, the method logs the problem and returns an empty string instead
            // of throwing.
            if (this.Locator != null)
            {
                // The localized template receives the newer version as {0} and the already
                // installed version as {1}.
                errorString = string.Format(CultureInfo.InvariantCulture, this.Locator.GetStringNames("litErrorLowerInstallation2"), latestVersion, oldVersion);
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("Locator is invalid");
            }

            return errorString;
        }
    }
}
