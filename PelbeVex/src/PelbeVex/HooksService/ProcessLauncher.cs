/*
 * Starts the given process wrapper with the parameter as the target, through the shell. It returns
 * true once the start succeeds and logs and returns false on any exception.
 */
using System;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace PelbeVex.HooksService
{
    public class ProcessLauncher : ILauncher
    {
        private readonly IPSALogger logger;
        public ProcessLauncher(IPSALogger log)
        {
            logger = log;
        }

        public bool LaunchWithParam(string param, IProcessWrapper process)
        {
            string uri = param;
            try
            {
                // Shell execution lets a URI or document path open through its registered handler
                // rather than being run as an executable.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(uri)
                {

                    UseShellExecute = true,
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
                };

                // The start info must be assigned before Start, because Start reads it.
                process.StartInfo = startInfo;
                process.EnableRaisingEvents = true; // Enable events

                process.Start();
                return true;
            }
            catch (System.Exception ex)
            {
                // Failures from a missing handler or an invalid target land here and are logged.
                logger.E(ex);
            }
            return false;
        }
    }
}
