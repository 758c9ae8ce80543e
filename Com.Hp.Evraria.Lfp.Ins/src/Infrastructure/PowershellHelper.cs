using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using System.Diagnostics;
using System.Text;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    /// <summary>
    /// Runs installer commands in a hidden PowerShell and maps their outcome to the result strings
    /// the callers compare: "Success", "Error", "DowngradeError", "FileOcuppied".
    /// </summary>
    public static class PowershellHelper
    {
        /// <summary>
        /// With returnOutput the command's output is returned (null when there is none);
        /// otherwise "Success" or "Error" from its exit code.
        /// </summary>
        public static string RunPowerShell(string command, bool logOutput, bool returnOutput)
        {
            int exitCode = Run(command, out string output);
            if (logOutput)
            {
                HPDIntegratedInstallerLogger.Logger.Info("PowershellHelper:RunPowerShell() ---> exit code " + exitCode + ", output: " + output);
            }

            if (returnOutput)
            {
                return string.IsNullOrEmpty(output) ? null : output;
            }

            return exitCode == 0 ? "Success" : "Error";
        }

        /// <summary>
        /// Runs an Add-AppxPackage command. 0x80073D06 is the package downgrade error and
        /// 0x80073D02 a package in use.
        /// </summary>
        public static string Install(string command)
        {
            if (Run(command, out string output) == 0)
            {
                return "Success";
            }

            HPDIntegratedInstallerLogger.Logger.Error("PowershellHelper:Install() ---> " + output);
            if (output.Contains("0x80073D06", StringComparison.OrdinalIgnoreCase))
            {
                return "DowngradeError";
            }

            return output.Contains("0x80073D02", StringComparison.OrdinalIgnoreCase) ? "FileOcuppied" : "Error";
        }

        /// <summary>
        /// True when the package is installed in this version or a newer one.
        /// </summary>
        public static bool CheckInstalledVersion(string packageName, string version)
        {
            string installed = RunPowerShell("Get-AppxPackage -Name '" + packageName.Replace("'", "''") + "' | ForEach-Object { $_.Version }", false, true);
            return installed != null && installed.Split('\n').Any(v => Version.TryParse(v.Trim(), out Version found) && found >= Version.Parse(version));
        }

        private static int Run(string command, out string output)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = "powershell.exe",
                // The command goes Base64-encoded, so its quotes need no escaping.
                Arguments = "-NoProfile -NonInteractive -ExecutionPolicy Bypass -EncodedCommand " + Convert.ToBase64String(Encoding.Unicode.GetBytes(command)),
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };

            using (var process = Process.Start(startInfo))
            {
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
