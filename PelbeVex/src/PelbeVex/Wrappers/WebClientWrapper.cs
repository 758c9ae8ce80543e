/*
 * Performs HTTP GET requests through an injected HttpClient in blocking and asynchronous forms. It
 * offers a string download with a fixed wait, availability checks that accept only status 200, and
 * byte-array and stream downloads.
 */
using PelbeVex.Wrappers.Interfaces;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace PelbeVex.Wrappers
{
    public class WebClientWrapper : IWebClientWrapper
    {
        private readonly HttpClient _httpClient;

        public WebClientWrapper(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        public string DownloadString(string requestedUri)
        {
            // Stays empty unless the request succeeds within the wait below.
            string ret = string.Empty;
            var res = _httpClient.GetStringAsync(requestedUri);
            try
            {
                // Waits at most 2000 ms, and a faulted request's AggregateException is swallowed,
                // so a response arriving after 2.5 s and an HTTP error both give an empty string.
                res.Wait(2000);
            }
            catch (System.AggregateException)
            {
            }
            if (res.IsCompletedSuccessfully)
            {
                ret = res.Result;
            }
            return ret;
        }

        public async Task<bool> IsURLAvailableAsync(string url)
        {
            HttpResponseMessage response = await _httpClient.GetAsync(url);
            // Only 200 counts, so 204 or an unfollowed redirect returns false; network failures
            // throw instead of returning false.
            return (response.StatusCode == System.Net.HttpStatusCode.OK);
        }
        public bool IsURLAvailable(string url)
        {
            Task<HttpResponseMessage> response = _httpClient.GetAsync(url);
            // Blocks until the response arrives; a failure throws AggregateException.
            response.Wait();
            return response.Result.StatusCode == System.Net.HttpStatusCode.OK;
        }

        public async Task<byte[]> GetAsync(string uri)
        {
            using HttpResponseMessage response = await _httpClient.GetAsync(uri);
            // The using disposes the response after its body has been read into memory.
            return await response.Content.ReadAsByteArrayAsync();
        }

        public async Task<(Stream contentStream, long? length)> GetStreamAsync(string uri)
        {
            // ResponseHeadersRead returns as soon as the headers arrive, so the body is read from
            // the returned stream instead of being buffered first.
            HttpResponseMessage response = await _httpClient.GetAsync(
                uri,
                HttpCompletionOption.ResponseHeadersRead);

            Stream result = await response.Content.ReadAsStreamAsync();
            // Null when the response has no Content-Length header, as with a chunked response.
            long? contentLength = response.Content.Headers.ContentLength;

            return (result, contentLength);
        }
    }
}
