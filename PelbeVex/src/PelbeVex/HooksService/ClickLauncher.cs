/*
 * Launches a custom-scheme URI built from a parameter by handing it to a ProcessLauncher. It
 * reports success or failure as a boolean instead of throwing.
 */
using System;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace PelbeVex.HooksService
{
    public class ClickLauncher : ILauncher
    {
        private readonly IPSALogger logger;
        public ClickLauncher(IPSALogger log)
        {
            logger = log;
        }
        public bool LaunchWithParam(string param, IProcessWrapper process)
        {
            string uri = $"hppreview://{param}";
            try
            {
                ProcessLauncher processLauncher = new ProcessLauncher(logger);
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(uri)
                {

                    UseShellExecute = true,
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
                };
                // A new ProcessLauncher is created on each call and shares this launcher's logger.
                // It configures and starts the supplied process wrapper.
                processLauncher.LaunchWithParam(uri, process);
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged, and the method then returns false.
                logger.E(ex);
            }
            return false;
        }
    }
}
