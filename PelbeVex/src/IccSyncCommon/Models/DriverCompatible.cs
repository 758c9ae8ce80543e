/*
 * Names one driver, the minimum and maximum version strings it supports, and its device model; the
 * strings default to empty.
 */
using System;

namespace IccSyncCommon.Models
{
    [Serializable]
    public class DriverCompatible
    {
        public string DriverName { get; set; } = string.Empty;
        public string MinVersion { get; set; } = string.Empty;
        public string MaxVersion { get; set; } = string.Empty;
        public DeviceModel ServiceVersion { get; set; }
    }
}
