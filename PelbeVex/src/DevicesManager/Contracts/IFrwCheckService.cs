/*
 * Contract for checking whether a driver is compatible with the printer at a URI, and for
 * converting text into a Version.
 */
using IccSyncCommon.Models;
using System;

namespace DevicesManager.Contracts
{
    public interface IFrwCheckService
    {
        DriverCompatible GetDrvCompat(string driverName);
        Version ToVersion(string frw);
        bool IsCompatible(string driver, Uri printerUri);
        
    }
}
