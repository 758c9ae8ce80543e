using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using System;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    /// <summary>
    /// The driver packages and the printer's queue, through the elevated helper.
    /// </summary>
    public class DriverInstallConfiguration : InstallConfigurationBase
    {
        public DriverInstallConfiguration()
        {
            Title = "Printer driver";
            IsDriver = true;
        }

        /// <summary>
        /// A network printer gets an IPP queue for Ip, named QueueName; a USB printer gets IPP over
        /// USB.
        /// </summary>
        public override HPDIIProcessError RunInstall(bool isUsbPrinter)
        {
            string arguments = PackageArguments() + (isUsbPrinter ? " -usb 1" : " -ip \"" + Ip + "\" -dns \"" + QueueName + "\"");
            return CurrentInstallationManager.RunElevatedProcess(arguments) == 0 ? HPDIIProcessError.OK : HPDIIProcessError.InstalationError;
        }

        /// <summary>
        /// Installs the newer driver packages; the queue stays.
        /// </summary>
        public override HPDIIProcessError RunUpgrade()
        {
            return CurrentInstallationManager.RunElevatedProcess(PackageArguments()) == 0 ? HPDIIProcessError.OK : HPDIIProcessError.InstalationError;
        }

        public override HPDIIProcessError RunUninstall()
        {
            string result = PowershellHelper.RunPowerShell("Remove-Printer -Name '" + QueueName.Replace("'", "''") + "'", true, false);
            return result == "Success" ? HPDIIProcessError.OK : HPDIIProcessError.InstalationError;
        }

        /// <summary>
        /// The helper takes the INF paths as file URIs.
        /// </summary>
        private static string PackageArguments()
        {
            return "-pathpsa " + new Uri(InstallerFolders.PsaInf).AbsoluteUri + " -pathservice " + new Uri(InstallerFolders.ServiceInf).AbsoluteUri;
        }
    }
}
