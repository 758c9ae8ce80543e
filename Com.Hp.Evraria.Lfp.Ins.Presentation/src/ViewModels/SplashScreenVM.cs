namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

    /// <summary>
    /// Class with the information shown in the splash screen.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Is necessary to instance.")]
    public class SplashScreenVM
    {
        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        public static string ApplicationName
        {
            get { return "IXVEVO Click Driver Installer"; }
        }

        /// <summary>
        /// Gets the Description of the installer.
        /// </summary>
        public static string Description
        {
            get
            {
                // The description is looked up on every read, so it follows the current localized
                // strings; this needs the service locator to be ready when the property is read.
                return ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litInstallerDescription");
            }
        }

        /// <summary>
        /// Gets an object that represents the version of the application.
        /// </summary>
        public static string Version
        {
            get
            {
                // The version comes from the assembly that contains this view model, not from the
                // entry executable.
                var assemblyInfo = Assembly.GetExecutingAssembly();
                var version = assemblyInfo.GetName().Version;

                return assemblyInfo.GetName().Version != null ? string.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the copyright notice for the app.
        /// </summary>
        public static string Copyright
        {
            get { return "© Copyright 2024 IXVEVO Development Company, L.P."; }
        }
    }
}
