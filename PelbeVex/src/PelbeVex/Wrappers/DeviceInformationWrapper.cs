/*
 * Starts an asynchronous search for devices that match a selector string and requests the named
 * extra properties on each result.
 */
using PelbeVex.Wrappers.Interfaces;

using Windows.Devices.Enumeration;
using Windows.Foundation;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around Windows.Devices.Enumeration.DeviceInformation
    /// </summary>
    public class DeviceInformationWrapper : IDeviceInformationWrapper
    {
        public IAsyncOperation<DeviceInformationCollection> FindAllAsync(string selector, string[] propertiesToRetrieve)
        {
            return DeviceInformation.FindAllAsync(selector, propertiesToRetrieve);
        }
    }
}
