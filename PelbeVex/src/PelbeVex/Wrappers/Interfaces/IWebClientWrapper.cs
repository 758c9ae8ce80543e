/*
 * Fetches a URL as a string, bytes, or a stream with a nullable length, and checks URL
 * availability either synchronously or asynchronously.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IWebClientWrapper
    {
        string DownloadString(string requestedUri);
        Task<bool> IsURLAvailableAsync(string url);
        bool IsURLAvailable(string url);
        Task<byte[]> GetAsync (string url);
        Task<(Stream contentStream, long? length)> GetStreamAsync(string uri);
    }
}
