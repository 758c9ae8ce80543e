/*
 * Holds shared string constants: the driver name, the relative path of the host app connector JSON
 * file, the app data and user consent JSON file names, and strings for the factory, assembly,
 * identifiers and consent.
 */
namespace IXVEVO.PSA.PSALib.SharedConstants
{
    public static class StringConstants
    {
        public const string DriverName = "Microsoft IPP Class Driver";
        public const string HostAppConnectorJsonFile = "PSAConnector\\PSAHostAppConnector.json";
        public const string HostAppConnectorFactory = "HostAppConnectorFactory";
        public const string HostAppAssembly = "Assembly";
        public const string HostAppConnectorAppDataJsonFile = "AppData.json";
        public const string HostAppStratusId = "StratusId";
        public const string HostAppInstanceId = "HostAppInstanceId";
        public const string HostAppConnectorUserConsentJsonFile = "UserConsent.json";
        public const string HostAppUserConsent = "UserConsent";
    }
}
