/*
 * Finds all devices matching a selector string, with the requested extra properties, as a WinRT
 * async operation.
 */
using Windows.Devices.Enumeration;
using Windows.Foundation;


namespace PelbeVex.Wrappers.Interfaces;

public interface IDeviceInformationWrapper
{
    IAsyncOperation<DeviceInformationCollection> FindAllAsync(string selector, string[] propertiesToRetrieve);
}
