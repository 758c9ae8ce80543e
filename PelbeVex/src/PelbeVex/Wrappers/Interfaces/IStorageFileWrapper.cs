/*
 * Opens a file by path, finds or creates files in the roaming folder, and reads or writes text,
 * with both Task-based and synchronous create and write forms.
 */
using Windows.Foundation;
using Windows.Storage;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IStorageFileWrapper
    {
        IAsyncOperation<IStorageFile> GetFileFromPathAsync(string path);
        /// <summary>
        /// This returns an IStorageItem, while the text methods take an IStorageFile, so callers
        /// convert the result before reading.
        /// </summary>
        IAsyncOperation<IStorageItem> TryGetFileFromRoamingFolder(string name);
        Task<string> ReadTextAsync(IStorageFile storageFile);
        Task<IStorageFile> CreateFileAsyncInRoamingFolder(string name);
        IStorageFile CreateFileInRoamingFolder(string name);
        Task WriteTextAsync(IStorageFile storageFile, string text);
        void WriteText(IStorageFile storageFile, string text);
    }
}
