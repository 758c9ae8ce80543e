/*
 * Contract for updating color profiles from printers. It offers a synchronous path split into
 * init, execute for one printer by name, URL and model, and end. It also offers an async run that
 * takes a cancellation token. Helpers install profiles through a PrinterProxy and map a queue name
 * and a profile to an Icc.
 */
using IccSyncCommon.Models;
using IccSyncCommonModels.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IccSyncService.Contracts
{
    public interface IProfileColorsUpdateService
    {
        bool InitProcessUpdate();
        bool ExecuteProcessUpdate(string printerName, string printerUrl, string printerModel);
        bool EndProcessUpdate();        
        IEnumerable<Icc> UpdateWindowsProfiles(PrinterProxy _proxy,  IEnumerable<CommonProfile> profiles);
        Task<bool> UpdateProcessAsync(System.Threading.CancellationToken cancelationToken, string PrinterName, string PrinterUri, string Platform);

        Icc GetIcc(string queueName, CommonProfile profile);
    }
}
