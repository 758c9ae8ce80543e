/*
 * Picks the web service client to use for a given DeviceModel.
 */
using IccSyncCommon.Models;

namespace IccSyncCommon.Contracts
{
    public interface IWebServicesStore
    {
        IWebServiceClient GetWebService(DeviceModel model);
    }
}
