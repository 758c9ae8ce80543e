using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using System;
using System.Diagnostics;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    /// <summary>
    /// Starts the elevated helper (PELMELIAElevatedProcess.exe, shipped beside the installer),
    /// which installs the driver packages and creates the queue.
    /// </summary>
    public class InstallationManager
    {
        /// <summary>
        /// Asks for elevation and waits for the helper; its exit code 0 means success.
        /// </summary>
        public int RunElevatedProcess(string arguments)
        {
            var startInfo = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "PELMELIAElevatedProcess.exe"), arguments)
            {
                UseShellExecute = true,
                Verb = "runas",
            };

            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }

    public class InstallationEventArgs : EventArgs
    {
        public InstallationEventArgs(InstallConfigurationBase component)
        {
            Component = component;
        }

        public InstallConfigurationBase Component { get; }

        public HPDIICheckProcessStatus Status { get; set; }
    }

    /// <summary>
    /// Where the installer finds what it installs: its own folder sits beside config\, PSA\ (the
    /// app bundle with its INF) and Service\ (the extension service INF).
    /// </summary>
    internal static class InstallerFolders
    {
        internal static string Root => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, ".."));

        internal static string PsaInf => Directory.GetFiles(Path.Combine(Root, "PSA"), "*.inf")[0];

        internal static string ServiceInf => Path.Combine(Root, "Service", "hpdesx64.inf");
    }
}
