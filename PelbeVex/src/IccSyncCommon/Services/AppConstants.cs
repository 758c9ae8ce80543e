/*
 * Holds the application settings that ProfileColorsUpdateService receives through IOptions, plus
 * file paths derived from them. Every path starts from the app's local data folder taken from
 * Windows.Storage.ApplicationData, then adds AppFilesSubFolder and a configured file or folder
 * name. The paths are computed on each read, so they follow whatever the settings hold at that
 * moment. Many members are virtual so a subclass can replace them.
 */
using IccSyncCommon.Contracts;
using IccSyncCommon.Models;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace IccSyncCommon.Services
{

    public class AppConstants : IConfigs
    {
        public bool DevMode { get; set; }
        public bool FrwCheckActivated { get; set; }

        // This path is the definitive one to pick up the ICC profiles itinerary before updating
        public string PathDefaultIcc { get; set; }

        public string UrlPathShort { get; set; }

        public string IdentificationUrl { get; set; }

        public int PaperManagementWSPort { get; set; }

        public string CustomCategoryName { get; set; }

        public string IccProfileExtension { get; set; }
        public string GreatherThanLiteral { get; set; }

        public string LessThanLiteral { get; set; }

        public virtual string LogOwnerFilterString { get; set; }


        public string AppFilesSubFolder { get; set; }
        public string PersistanceFileName { get; set; }

        public string PersistanceMediaListVersionFileName { get; set; }

        public string ConfigFileName { get; set; }

        public string LogFileName { get; set; }

        public string PrinterLocalHost { get; set; }

        public virtual string ReplaceTarget { get; set; }

        public double UpdateFreqMinutes { get; set; }

        public int WebserviceTimeOut { get; set; }

        public DriverCompatible[] DriversCompatible { get; set; }

        public virtual int MaxNumLogs { get; set; }

        public virtual string ProgDataFolder => Windows.Storage.ApplicationData.Current.LocalFolder.Path;

        /// <summary>
        /// Example: with local folder C:\Data, subfolder Sync and PathDefaultIcc Icc, the result is
        /// C:\Data\Sync\Icc; a rooted later part makes Path.Combine drop the parts before it.
        /// </summary>
        public virtual string IccPath => Path.Combine(ProgDataFolder,  AppFilesSubFolder, PathDefaultIcc);

        public virtual string BaseAppFilePath => Path.Combine(ProgDataFolder, AppFilesSubFolder);

        public virtual string PersistanceFilePath => Path.Combine(ProgDataFolder, AppFilesSubFolder, PersistanceFileName);

        public virtual string PersistanceMediaListVersionFilePath => Path.Combine(ProgDataFolder, AppFilesSubFolder, PersistanceMediaListVersionFileName);


        public virtual string ConfigFilePath => Path.Combine(ProgDataFolder, AppFilesSubFolder, ConfigFileName);

        public virtual string LogFilePathPattern => Path.Combine(ProgDataFolder, AppFilesSubFolder, LogFileName);


        /// <summary>
        /// The lower bound for the update frequency is 2 in dev mode and 20 otherwise; the unit is
        /// not fixed by this class.
        /// </summary>
        public int MinimumUpdateFreq => DevMode ? 2 : 20;
    }
}
