/*
 * Gets a folder by path and opens a random-access stream on a named file, using the caller's
 * collision option and access mode.
 */
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IStorageFolderWrapper
    {
        IAsyncOperation<IStorageFolder> GetFolderFromPathAsync(string path);
        Task<IRandomAccessStream> OpenAsync(string localFolder, string fileName, CreationCollisionOption collisionOption, FileAccessMode accessMode);
    }
}
