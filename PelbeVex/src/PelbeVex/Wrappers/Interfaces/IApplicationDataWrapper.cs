/*
 * Returns the app's local folder and local cache, each either as a StorageFolder or as a path
 * string.
 */
using Windows.Storage;

namespace PelbeVex.Wrappers.Interfaces;

public interface IApplicationDataWrapper
{
    StorageFolder GetCurrentLocalFolder();
    string GetCurrentLocalFolderPath();
    StorageFolder GetCurrentLocalCache();
    string GetCurrentLocalCachePath();
}
