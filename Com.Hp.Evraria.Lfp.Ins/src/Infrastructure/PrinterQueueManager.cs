using System.Printing;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    /// <summary>
    /// Ports and queues of the local print server, changed through the PrintManagement cmdlets.
    /// </summary>
    public class PrinterQueueManager
    {
        /// <summary>
        /// Adds the printer over IPP; Windows names the new queue after the printer.
        /// </summary>
        public bool AddIPPPort(string ip)
        {
            return PowershellHelper.RunPowerShell("Add-Printer -IppURL '" + new UriBuilder("http", ip) { Path = "ipp/print" }.Uri + "'", true, false) == "Success";
        }

        /// <summary>
        /// Moves the queues on a WSD port of this printer to a TCP/IP port of its address.
        /// </summary>
        public void checkWSDPortAndModifyToTCP(string ip)
        {
            PowershellHelper.RunPowerShell("$wsd = Get-Printer | Where-Object { $_.PortName -like 'WSD*' -and (Get-PrinterPort -Name $_.PortName).DeviceURL -like '*" + ip + "*' }; "
                + "if ($wsd) { if (-not (Get-PrinterPort -Name '" + ip + "' -ErrorAction SilentlyContinue)) { Add-PrinterPort -Name '" + ip + "' -PrinterHostAddress '" + ip + "' }; "
                + "$wsd | ForEach-Object { Set-Printer -Name $_.Name -PortName '" + ip + "' } }", true, false);
        }

        public bool getIfPrinterIsInstalledWithIp(string ip, LocalPrintServer localPrintServer)
        {
            return localPrintServer.GetPrintQueues().Any(queue => queue.QueuePort.Name.Contains(ip, StringComparison.OrdinalIgnoreCase));
        }

        public void RenamePrinterQueue(string queueName, string newName)
        {
            PowershellHelper.RunPowerShell("Rename-Printer -Name '" + queueName.Replace("'", "''") + "' -NewName '" + newName.Replace("'", "''") + "'", true, false);
        }

        public void RestartSpooler()
        {
            PowershellHelper.RunPowerShell("Restart-Service -Name Spooler -Force", true, false);
        }
    }
}
