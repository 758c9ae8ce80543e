/*
 * Contract that loads an external configuration and returns the settings as a ConfigService.
 */
using IccSyncCommon.Models;

namespace IccSyncService.Contracts
{
    public interface IConfigReaderService    
    {
        public void LoadExternalConfig();

        public ConfigService ReadConfig();
    }
}
