/*
 * Contract for building printer proxies, either a list for all clients or one from a name, URL and
 * model, and for mapping a driver name to a DeviceModel.
 */
using IccSyncCommon.Models;
using System.Collections.Generic;

namespace DevicesManager.Contracts
{
    public interface IPrinterProxyFactory
    {        
        IEnumerable<PrinterProxy> GetProxyClientList();
        PrinterProxy GetProxyPrinter(string printerName, string printerUrl, string printerModel);
        DeviceModel GetDeviceModel(string driver);
    }
}
