/*
 * Gives the source content type and reaches the bytes either as an input stream or asynchronously
 * as a StorageFile.
 */
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowPdlSourceContentWrapper
    {
        string ContentType { get; }

        IInputStream GetInputStream();
        IAsyncOperation<StorageFile> GetContentFileAsync();
    }
}
