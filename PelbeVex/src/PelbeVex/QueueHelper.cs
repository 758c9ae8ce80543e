using Windows.UI.Notifications;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Devices.Enumeration;
using System.Threading.Tasks;
using System;
using System.Collections.Concurrent;

namespace PelbeVex
{
    /// <summary>
    /// Resolves and creates the per-printer local cache folders. The printer-to-folder lookup is
    /// cached per name, and the cache is shared by all callers of this instance.
    /// </summary>
    public sealed class QueueHelper : IQueueHelper
    {
        private readonly IStringWrapper _string;
        private readonly IPathWrapper _path;
        private readonly IApplicationDataWrapper _applicationData;
        private readonly IDeviceInformationWrapper _deviceInformation;
        private readonly ITaskWrapper _task;
        private readonly IDirectoryWrapper _directory;
        // Cache printer name -> pb folder resolution so repeated GetDPBPath/GetQPBPath
        // calls don't re-enumerate device info.
        private readonly ConcurrentDictionary<string, Lazy<Task<string>>> _printerFolderCache =
            new ConcurrentDictionary<string, Lazy<Task<string>>>(StringComparer.Ordinal);
        public QueueHelper(IStringWrapper stringw, IPathWrapper path, IApplicationDataWrapper appdata, IDeviceInformationWrapper devInfo, ITaskWrapper task, IDirectoryWrapper directory)
        {
            _string = stringw;
            _path = path;
            _applicationData = appdata;
            _deviceInformation = devInfo;
            _task = task;
            _directory = directory;
        }

        /// <summary>
        /// Returns the DPB folder path for the printer, creating it if needed. Returns an empty
        /// string when the printer name is empty or the printer cannot be found.
        /// </summary>
        public string GetDPBPath(string printerName)
        {
            return GetPath(printerName, StringConstant.DPBFolder);
        }

        /// <summary>
        /// Same as GetDPBPath, but for the QPB folder.
        /// </summary>
        public string GetQPBPath(string printerName)
        {
            return GetPath(printerName, StringConstant.QPBFolder);
        }

        /// <summary>
        /// Returns the printer's root folder with no subfolder appended. Empty or unknown printers
        /// give an empty string.
        /// </summary>
        public string GetPath(string printerName)
        {
            return GetPath(printerName, string.Empty);
        }

        /// <summary>
        /// Finds the container id of the first device of this interface class whose display name
        /// equals the printer name exactly. Returns null when the name is empty or no device
        /// matches.
        /// </summary>
        private async Task<string> GetPrinterId(string printername)
        {
            string containerId = null;
            if (_string.IsNullOrEmpty(printername) == false)
            {
                string fgClassID = "{0ecef634-6ef0-472a-8085-5ad023ecbccd}";
                string ActualFilter = "System.Devices.InterfaceClassGuid:=\"" + fgClassID + "\"";
                string prop = "System.Devices.ContainerId";
                DeviceInformationCollection infoCollection = await _deviceInformation.FindAllAsync(ActualFilter, new[] { prop });
                for (int i = 0; i < infoCollection.Count; i++)
                {
                    DeviceInformation di = infoCollection[i];
                    if (di.Name == printername)
                    {
                        // The third '#'-separated segment of the device id is taken as the
                        // container id. An id with fewer than three segments throws here.
                        string[] _identifier = di.Id.Split('#');
                        containerId = _identifier[2].Trim();
                        break;
                    }
                }
            }
            return containerId;
        }

        /// <summary>
        /// The folder argument is appended directly after the printer folder, so it must carry its
        /// own separators, as DPBFolder and QPBFolder do. An empty folder gives the printer root.
        /// </summary>
        private string GetPath(string printerName, string folder)
        {
            // Get pb folder (HP_<{pbid}>_PB) from printer name. This part will not change
            // after initialized after driver installed.
            string pbfolder = GetOrResolvePBFolder(printerName);
            string dpbpath = string.Empty;
            if (_string.IsNullOrEmpty(pbfolder) == false)
            {
                // Build path
                dpbpath = _path.Combine(_applicationData.GetCurrentLocalCachePath() + @"\PELMELIA\" + pbfolder + folder);
                // Create Folder
                if (!_directory.Exists(dpbpath))
                {
                    // The directory is only created once the path is resolved, so an unknown
                    // printer never leaves an empty folder behind.
                    _directory.CreateDirectory(dpbpath);
                }
            }
            return dpbpath;
        }

        // Sync wrapper around the async printer lookup cached with Lazy<Task<string>>.
        // Concurrent callers for the same printer name join the same Task instead of
        // starting their own lookup. Bounded retry on failure avoids permanently pinning
        // an exceptional Task in the cache.
        private string GetOrResolvePBFolder(string printerName)
        {
            if (_string.IsNullOrEmpty(printerName))
            {
                return string.Empty;
            }

            // ExecutionAndPublication ensures that only one lookup runs per name, even when two
            // threads race on GetOrAdd.
            var lazy = _printerFolderCache.GetOrAdd(
                printerName,
                name => new Lazy<Task<string>>(
                    () => ResolvePBFolderAsync(name),
                    System.Threading.LazyThreadSafetyMode.ExecutionAndPublication));

            try
            {
                // This blocks the calling thread until the lookup finishes. The lookup runs on the
                // thread pool through _task.Run, so it does not need the caller's context to
                // complete.
                string folder = lazy.Value.GetAwaiter().GetResult();
                // Empty result means the printer wasn't found (likely not yet installed).
                // Drop it from the cache so installs that complete later still resolve.
                if (_string.IsNullOrEmpty(folder))
                {
                    // Removes the entry only if it still holds this same lazy, so an entry that
                    // another caller has already replaced is never evicted.
                    _printerFolderCache.TryRemove(new System.Collections.Generic.KeyValuePair<string, Lazy<Task<string>>>(printerName, lazy));
                }
                return folder;
            }
            catch (Exception)
            {
                // Drop the failed lazy so subsequent calls retry instead of replaying the fault.
                _printerFolderCache.TryRemove(new System.Collections.Generic.KeyValuePair<string, Lazy<Task<string>>>(printerName, lazy));
                // The original exception is rethrown to the caller after eviction.
                throw;
            }
        }

        /// <summary>
        /// Turns the container id into the folder name. For example, "{abc}" becomes "HP_abc_PB".
        /// Returns empty when no id is found.
        /// </summary>
        private async Task<string> ResolvePBFolderAsync(string printerName)
        {
            string printerid = await _task.Run(() => GetPrinterId(printerName)).ConfigureAwait(false);
            if (_string.IsNullOrEmpty(printerid))
            {
                return string.Empty;
            }
            return printerid.Replace("{", "HP_").Replace("}", "_PB");
        }
    }
}
