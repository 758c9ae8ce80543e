/*
 * Resolves folders by path and opens a file stream in one call, creating the file as the given
 * collision option directs.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers
{
    public class StorageFolderWrapper : IStorageFolderWrapper
    {
        public IAsyncOperation<IStorageFolder> GetFolderFromPathAsync(string path)
        {
            return ((Func<Task<IStorageFolder>>)(async () => await StorageFolder.GetFolderFromPathAsync(path)))().AsAsyncOperation<IStorageFolder>();
        }

        public async Task<IRandomAccessStream> OpenAsync(string localFolder, string fileName, CreationCollisionOption collisionOption, FileAccessMode accessMode)
        {
            // Resolves the folder, then creates or opens the file according to `collisionOption`,
            // then opens it in `accessMode`. The returned stream is not disposed here.
            return await (await (await GetFolderFromPathAsync(localFolder)).CreateFileAsync(fileName, collisionOption)).OpenAsync(accessMode);
        }
    }
}
