/*
 * Async contract for a printer web service: fetch the profile list and its version string from a
 * URL, and download one profile's bytes.
 */
using System;
using System.Threading.Tasks;
using IccSyncCommonModels.Models;

namespace IccSyncCommon.Contracts
{
    public interface IWebServiceClient
    {
        Task<CommonProfile[]> GetProfileListRequest(Uri url);
        Task<string> GetProfileListVersionRequest(Uri url);
        Task<byte[]> GetProfileAsync(Uri url, CommonProfile profile);
    }
}
