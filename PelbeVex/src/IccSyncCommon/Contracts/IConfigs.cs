/*
 * Settings for the ICC profile sync: feature flags, the web service port, naming literals, file
 * extensions, folder and file names, and the update interval.
 */
namespace IccSyncCommon.Contracts
{
    public interface IConfigs
    {
        bool DevMode { get; set; }

        bool FrwCheckActivated { get; set; }

        string PathDefaultIcc { get; set; }
        string UrlPathShort { get; set; }
        int PaperManagementWSPort { get; set; }
        string CustomCategoryName { get; set; }
        string IccProfileExtension { get; set; }
        string GreatherThanLiteral { get; set; }
        string LessThanLiteral { get; set; }
        /// <summary>
        /// ProgDataFolder, IccPath, PersistanceFilePath, ConfigFilePath and BaseAppFilePath have
        /// only getters, so implementers supply them and callers cannot assign them.
        /// </summary>
        string ProgDataFolder { get; }
        string AppFilesSubFolder { get; set; }
        
        string IccPath { get; }
        string PersistanceFilePath { get; }
        string ConfigFilePath { get; }
        string PersistanceFileName { get; set; }
        string PersistanceMediaListVersionFileName { get; set; }
        /// <summary>
        /// Interval between update runs in minutes, held as a double so fractional minutes are
        /// allowed.
        /// </summary>
        double UpdateFreqMinutes { get; set; }
        string BaseAppFilePath { get; }
    }
}
