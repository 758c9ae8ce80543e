/*
 * Exposes the app's local folder and local cache folder from the current ApplicationData, along
 * with their file system paths. Each path method goes through its folder getter, so a folder and
 * its path always come from the same place.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Storage;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around ApplicationData.
    /// </summary>
    public class ApplicationDataWrapper : IApplicationDataWrapper
    {
        public StorageFolder GetCurrentLocalFolder()
        {
            return ApplicationData.Current.LocalFolder;
        }

        public string GetCurrentLocalFolderPath()
        {
            return GetCurrentLocalFolder().Path;
        }

        public StorageFolder GetCurrentLocalCache()
        {
            return ApplicationData.Current.LocalCacheFolder;
        }

        public string GetCurrentLocalCachePath()
        {
            return GetCurrentLocalCache().Path;
        }
    }
}
