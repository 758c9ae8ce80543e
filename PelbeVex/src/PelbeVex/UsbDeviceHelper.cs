/*
 * Checks whether a device whose display name equals the queue name is among the device interfaces
 * matching one interface class GUID. Initialize must run first to set that name.
 */
using System;
using Windows.Devices.Enumeration;

namespace PelbeVex
{
    using System.Linq;
    using System.Threading.Tasks;

    public class UsbDeviceHelper : Interfaces.IUsbDeviceHelper
    {
        private readonly RalbeTia.IPSALogger _log;
        private string _queueName;

        public UsbDeviceHelper(RalbeTia.IPSALogger log)
        {
            _log = log;
        }

        public void Initialize(string queueName)
        {
            _queueName = queueName;
        }

        /// <summary>
        /// Blocks the caller until enumeration finishes, and returns false when no device name
        /// matches the queue name exactly. Errors from the lookup reach the caller wrapped in an
        /// AggregateException thrown by Wait.
        /// </summary>
        public bool IsUsbDevice()
        {
            bool isUsb = false;

            Task.Run(async () =>
            {
                var devices = await DeviceInformation.FindAllAsync("System.Devices.InterfaceClassGuid:=\"{A5DCBF10-6530-11D2-901F-00C04FB951ED}\"");
                _log.I(() => $"USB Device Count: {devices.Count}");
                var matchingDevice = devices.FirstOrDefault(d => d.Name == _queueName);
                if (matchingDevice == null)
                {
                    _log.I(() => $"Device {_queueName} not found among connected USB devices.");
                    return;
                }

                _log.I(() => $"Matching Device Id: {matchingDevice.Id}");
                _log.I(() => $"Matching Device Name: {matchingDevice.Name}");
                isUsb = true;
                _log.I(() => $"Device {_queueName} is connected via USB.");
            }).Wait();

            return isUsb;
        }
    }
}
