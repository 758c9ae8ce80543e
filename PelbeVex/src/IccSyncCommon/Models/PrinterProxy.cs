/*
 * Describes one print queue: its name, endpoint URI, device model and recorded media list version,
 * stored as JSON by ProfileColorsUpdateService.
 */
using IccSyncCommon.Models;
using IccSyncCommon.Utilities;
using System;

namespace IccSyncCommon.Models
{
    public class PrinterProxy
    {
        public string QueueName { get; set; }
        public Uri ProxyUri { get; set; }
        public DeviceModel DeviceModel { get; set; }
        public string MediaListVersion { get; set; }
    }
}
