/*
 * Generic contract that returns a channel factory of type T, limited to IChannelFactory types.
 */
using System.ServiceModel.Channels;

namespace IccSyncCommon.Services
{
    public interface IPrinterClientFactory<T> where T : IChannelFactory
    {
        T GetClientFactory();        
    }
}
