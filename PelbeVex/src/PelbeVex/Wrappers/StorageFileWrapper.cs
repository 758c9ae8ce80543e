/*
 * Instance wrappers over WinRT storage calls for finding files, using the roaming app-data folder,
 * and reading and writing text. Creation and writing come in both an awaitable form and a blocking
 * form.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;

namespace PelbeVex.Wrappers
{
    public class StorageFileWrapper : IStorageFileWrapper
    {
        public IAsyncOperation<IStorageFile> GetFileFromPathAsync(string path)
        {
            // Wraps the call in an async lambda turned into a Task, so the `StorageFile` result
            // can be returned as `IAsyncOperation<IStorageFile>`.
            return ((Func<Task<IStorageFile>>)(async () => await StorageFile.GetFileFromPathAsync(path)))().AsAsyncOperation<IStorageFile>();
        }

        public IAsyncOperation<IStorageItem> TryGetFileFromRoamingFolder(string name)
        {
            // Completes with null rather than throwing when no item of that name exists.
            return ApplicationData.Current.RoamingFolder.TryGetItemAsync(name);
        }

        public Task<string> ReadTextAsync(IStorageFile storageFile)
        {
            return FileIO.ReadTextAsync(storageFile).AsTask();
        }

        public async Task<IStorageFile> CreateFileAsyncInRoamingFolder(string name)
        {
            // Replaces an existing file of the same name, while the blocking variant below opens
            // an existing one.
            return await ApplicationData.Current.RoamingFolder.CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
        }

        public IStorageFile CreateFileInRoamingFolder(string name)
        {
            Task<StorageFile> task = ApplicationData.Current.RoamingFolder.CreateFileAsync(name, CreationCollisionOption.OpenIfExists).AsTask();
            // Blocks the calling thread until creation finishes; a failure surfaces as an
            // AggregateException from `Wait`.
            task.Wait();
            return task.Result;
        }

        public async Task WriteTextAsync(IStorageFile storageFile, string text)
        {
            await FileIO.WriteTextAsync(storageFile, text);
        }

        public void WriteText(IStorageFile storageFile, string text)
        {
            // Blocks until the write completes, and failures come wrapped in an
            // AggregateException.
            FileIO.WriteTextAsync(storageFile, text).AsTask().Wait();
        }
    }
}
