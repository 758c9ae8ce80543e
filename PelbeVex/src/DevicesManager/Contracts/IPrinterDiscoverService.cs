/*
 * Contract for finding installed printers, either as configuration objects or as raw WMI
 * ManagementObject entries, and for resolving a port name to a printer URL.
 */
using DevicesManager.Models;
using System.Collections.Generic;
using System.Management;

namespace DevicesManager.Contracts
{
    public interface IPrinterDiscoverService
    {
        IEnumerable<PrinterConfig> GetPrinters();

        IEnumerable<ManagementObject> GetWin32Printers();
        string GetIpPrinterUrl(string portname);
    }
}
