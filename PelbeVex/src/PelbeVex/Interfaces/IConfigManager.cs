/*
 * Reads the whole driver config and updates it either wholesale or one setting at a time, with
 * each setter reporting success as a bool.
 */
namespace PelbeVex.Interfaces
{
    public interface IConfigManager
    {
        IDriverConfig GetConfigValues();

        bool SetConfigValues(IDriverConfig driverConfig);

        bool SetEnableDump(bool enableDump);

        bool SetEnableLog(bool enableLog);

        bool SetPdcTimeout(int pdcTimeout);

        bool SetRasterizationMaxMemUsage(double maxMemUsage);

        bool SetBandMaxMemUsage(double maxMemUsage);

        bool SetRasterizationMaxThreads(int maxThreads);

        bool SetRenderingEngine(string renderingEngine);
        /// <summary>
        /// Together with GetConfigValues, this is one of the only two queries in the interface, and
        /// it pairs with SetRenderingEngine.
        /// </summary>
        bool IsRenderingEngineConfigured();
    }
}
