/*
 * Runs a WMI query within a scope and returns the ManagementObject results as a list, and turns
 * one result into a PrinterConfig.
 */
using DevicesManager.Models;
using System.Collections.Generic;
using System.Management;

namespace DevicesManager.Services
{
    public interface IManagementObjectSearcherProxy
    {
        IList<ManagementObject> GetCollection(ManagementScope scope, ObjectQuery query);
        PrinterConfig GetPConfig(ManagementObject m);
    }
}
