using log4net;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services
{
    /// <summary>
    /// The installer's log4net logger; the programs configure log4net from their config file.
    /// </summary>
    public static class HPDIntegratedInstallerLogger
    {
        public static ILog Logger { get; } = LogManager.GetLogger(typeof(HPDIntegratedInstallerLogger));
    }

    /// <summary>
    /// Services registered by the application at start, one per interface.
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static void RegisterService<T>(T service)
        {
            services[typeof(T)] = service;
        }

        public static T GetService<T>()
        {
            return services.TryGetValue(typeof(T), out var service) ? (T)service : default;
        }
    }

    /// <summary>
    /// Gives the text shown for a literal key, or an empty string for an unknown key.
    /// </summary>
    public interface ILiteralStringLocator
    {
        string GetStringNames(string key);
    }

    /// <summary>
    /// The installer's string table.
    /// </summary>
    public class LiteralStringLocator : ILiteralStringLocator
    {
        private static readonly Dictionary<string, string> literals = new Dictionary<string, string>
        {
            { "litInstallerDescription", "Installs the print support app and the driver for your printer." },
            { "litErrorLowerInstallation2", "This installer ({0}) is older than the one already installed ({1})." },
            { "litInstallationError", "Some components could not be installed. For help, visit the {0}." },
            { "litSupportPage", "support page" },
            { "litFirmwareHyperlink", "Keep the printer firmware up to date." },
        };

        public string GetStringNames(string key)
        {
            return literals.TryGetValue(key, out var value) ? value : string.Empty;
        }
    }
}
