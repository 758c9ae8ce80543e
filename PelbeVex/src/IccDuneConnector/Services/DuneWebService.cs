/*
 * Talks to the printer's HTTP API to fetch the media profile list, its version stamp and
 * individual ICC profiles. Each call creates a named HttpClient from the factory and points it at
 * the printer. GetProfileListRequest turns the JSON into CommonProfile records through
 * ToCommonProfileList. GetProfileAsync later downloads one of those records through the
 * DownloadEndPoint it carries. The list call lets exceptions escape, while the other two calls log
 * them and return a fallback value.
 */
using IccDuneConnector.Converters;
using IccDuneConnector.Proxy;
using IccSyncCommon.Contracts;
using IccSyncCommonModels.Models;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace IccDuneConnector.Services
{
    public class DuneWebService : IWebServiceClient
    {
        /// <summary>
        /// These are relative paths resolved against the client's BaseAddress. If the base address
        /// lacks a trailing slash, a relative path replaces its last segment.
        /// </summary>
        private const string MEDIA_PROFILE_ENDPOINT = "cdm/mediaProfile/v1/mediaProfiles";
        private const string MEDIA_PROFILE_VERSION_ENDPOINT = "cdm/mediaProfile/v1/mediaProfiles?expansion=mediaListVersionOnly";

        private readonly ILogger<IWebServiceClient> m_logger;
        private readonly IHttpClientFactory m_clFactory;

        public DuneWebService(ILogger<IWebServiceClient> logger, IHttpClientFactory clFactory)
        {
            m_logger = logger;
            m_clFactory = clFactory;
        }

        public async Task<CommonProfile[]> GetProfileListRequest(Uri url)
        {
            if (url == null)
            {
                throw new ArgumentNullException("Some parameter null");
            }

            CommonProfile[] result = [];

            HttpClient client = m_clFactory.CreateClient("HttpClientWithSSLUntrusted");
            client.BaseAddress = url;

            // There is no try block here, so network and deserialization errors reach the caller.
            // A non-success status gives an empty array instead.
            var response = await client.GetAsync(MEDIA_PROFILE_ENDPOINT);
            // GETTING THE CONTENT
            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                // DE-SERIALIZING CONTENT
                var paperManagement = JsonSerializer.Deserialize<DunePaperManagement>(content);
                // ToArray runs the lazy conversion before the method returns.
                result = paperManagement!.mediaProfiles.ToCommonProfileList().ToArray();
            }
            return result;
        }

        public async Task<string> GetProfileListVersionRequest(Uri url)
        {
            string result = "";
            
            try
            {
                HttpClient client = m_clFactory.CreateClient("HttpClientWithSSLUntrusted");
                // Only the host of url is kept, and the request goes over https to the default
                // port whatever scheme or port url had.
                client.BaseAddress = new Uri($"https://{url.Host}/");

                var response = await client.GetAsync(MEDIA_PROFILE_VERSION_ENDPOINT);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                        DuneMediaListVersion currentProfileVersion =
                        JsonSerializer.Deserialize<DuneMediaListVersion>(content)!;
                    // Success returns the version stamp and a non-success status returns the empty
                    // string. The catch blocks below return error text, so callers get version
                    // strings and error strings through the same value.
                    return currentProfileVersion.MediaListVersion;
                }
            }
            catch (HttpRequestException reqEx)
            {
                m_logger.LogError($"Request exception: {reqEx.Message}, " +
                    $"Inner Exception: {reqEx.InnerException?.Message}, " +
                    $"Stack Trace: {reqEx.StackTrace}");

                if (reqEx.InnerException != null)
                {
                    m_logger.LogError($"Inner Exception Stack Trace: {reqEx.InnerException.StackTrace}");
                }
                // Falls back to "Unknown error" only when Message is null.
                result = reqEx.Message?.ToString() ?? "Unknown error";
            }
            catch (Exception ex)
            {
                m_logger.LogError($"General exception: {ex.Message}, " +
                    $"Inner Exception: {ex.InnerException?.Message}, " +
                    $"Stack Trace: {ex.StackTrace}");

                if (ex.InnerException != null)
                {
                    m_logger.LogError($"Inner Exception Stack Trace: {ex.InnerException.StackTrace}");
                }
                result = "Unknown error";
            }
            return result;
        }

        public async Task<byte[]> GetProfileAsync(Uri url, CommonProfile profile)
        {
            byte[] result = [];  
            HttpClient client = m_clFactory.CreateClient("HttpClientWithSSLUntrusted");
            client.BaseAddress = url;
            try
            {
                // DownloadEndPoint comes from the profile list and is resolved against url.
                string profileRespContent = await client.GetStringAsync(profile.DownloadEndPoint);
                // The body is Base64 text; for example, "AAEC" decodes to the bytes 0, 1, 2. An
                // empty body leaves the empty array.
                result = !string.IsNullOrEmpty(profileRespContent) ? Convert.FromBase64String(profileRespContent) : result;
            }
            catch (Exception ex)
            {
                // Any failure, including a body that is not valid Base64, is only logged and
                // yields an empty array.
                m_logger.LogWarning(ex.Message);
            }

            return result;
        }
    }
}
