/*
 * Installs a packaged app bundle and its dependency packages through PowerShell and reports the
 * outcome as one HPDIIProcessError. InstallPSAPackage finds the single .msixbundle next to
 * psaAppInf and picks a dependency folder by Windows version. It then walks every file under that
 * folder: .exe files run as silent installers in a child process, and every other file is opened
 * as a package whose manifest name and version decide whether Add-AppxPackage runs for it. Failed
 * dependency installs are logged and do not stop the run. The bundle is installed last, and its
 * PowerShell result string is mapped to the returned value.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers
{
    public static class PsaInstallationHelper
    {
        /// <summary>
        /// Timeout passed to WaitForExit in InstallExeDependency; when it expires the installer
        /// process is killed and InstalationError is returned.
        /// </summary>
        private const int ProcessTimeout = 300000; // miliseconds = 5 min

        public static HPDIIProcessError InstallPSAPackage(string serviceInf, string psaAppInf)
        {
            HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> initializing app and services installation");

            // The search folder is psaAppInf cut at its last backslash, so psaAppInf must contain
            // one; only the top level of that folder is searched for bundles.
            string[] files = Directory.GetFiles(psaAppInf.Substring(0, psaAppInf.LastIndexOf("\\")), "*.msixbundle");
            // Doubling single quotes keeps the path valid inside a PowerShell single-quoted
            // literal, so C:\x'y\a.msixbundle becomes 'C:\x''y\a.msixbundle'.
            var pSAPackageCmd = "Add-AppxPackage -ForceApplicationShutdown -Path '" + files[0].Replace("'", "''") + "'";
            // Finding more than one bundle ends the run before any dependency is touched.
            if (files.Length > 1)
            {
                HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Error: More than one msixbundle found on configuration folder");
                return HPDIIProcessError.InstalationError;
            }

            // Windows 11 24H2 or later takes the AppSDK set and older systems take the UWP set;
            // both sit under the parent of the folder holding psaAppInf. For example,
            // C:\Pkg\App\app.inf gives C:\Pkg\Dependencies\x64\AppSDK on 24H2.
            string dependenciesFolder = SystemUtilities.IsWindows1124H2OrSuperior()
                ? Path.Combine(Directory.GetParent(Path.GetDirectoryName(psaAppInf)).FullName + "\\", "Dependencies\\x64\\AppSDK")
                : Path.Combine(Directory.GetParent(Path.GetDirectoryName(psaAppInf)).FullName + "\\", "Dependencies\\x64\\UWP");
            // Files are taken from every subfolder. A missing or unreadable folder yields no
            // files, so the run skips straight to the bundle install.
            foreach (var file in ReadDependencies(dependenciesFolder))
            {
                var fileName = Path.GetFileName(file);
                // Lower-casing lets SETUP.EXE match the .exe branch.
                var extension = Path.GetExtension(file).ToLower(); // normalizar

                HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Processing dependency: " + fileName);

                if (extension == ".exe")
                {
                    HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Installing .exe dependency: " + fileName);

                    // Ejecutar instalación silenciosa de EXE
                    var result = InstallExeDependency(file);
                    HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> .exe dependency " + fileName + " install result: " + result.ToString());

                    // A failed .exe install is only logged; the loop goes on and the bundle is
                    // still installed.
                    if (result != HPDIIProcessError.OK)
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("PsaInstallationHelper:InstallPSAPackage() ---> Failed to install .exe dependency: " + fileName);
                    }
                }
                else
                {
                    // Es MSIX o APPX
                    string version = string.Empty;
                    string name = string.Empty;
                    // Every non-.exe file is opened read-only as a package, and its
                    // AppxManifest.xml part is read as text.
                    using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader reader = new StreamReader(package.GetPart(new Uri("/AppxManifest.xml", UriKind.Relative)).GetStream()))
                        {
                            var manifestContent = reader.ReadToEnd();
                            // Both values come from the first matching attribute text in the
                            // manifest; see GetTagFromManifest.
                            version = GetTagFromManifest(manifestContent, "Version=\"");
                            name = GetTagFromManifest(manifestContent, "Name=\"");
                            HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Dependency (" + fileName + ") version to install: " + version);
                        }
                    }

                    // validate version
                    if (PowershellHelper.CheckInstalledVersion(name, version))
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Dependency (" + name + ") found local installed: " + version + " no needed to install.");
                        continue;
                    }

                    // If some dependency files are already installed, we need to add an active flag (-ForceApplicationShutdown) to avoid canceling the installation, 
                    // our dependencies are not marked as signe as Framework so we need a different flag to avoid the cancellation
                    var installCmd = "Add-AppxPackage -ForceApplicationShutdown -Path '" + file.Replace("'", "''") + "'";

                    // This result string is only logged; unlike the bundle's result, it does not
                    // affect the return value.
                    var msIxResult = PowershellHelper.Install(installCmd);
                    HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Dependency " + fileName + " install: " + msIxResult);
                }
            }

            HPDIntegratedInstallerLogger.Logger.Info("PsaInstallationHelper:InstallPSAPackage() ---> Installing Bundle");
            var psaInstallResult = PowershellHelper.Install(pSAPackageCmd);

            // Only the bundle's PowerShell result decides the returned value.
            return CheckStringValue(psaInstallResult);
        }

        /// <summary>
        /// Runs an .exe dependency with fixed silent-install arguments and maps its outcome. Exit
        /// code 0 or 3010 gives OK; a timeout, any other exit code, or any exception gives
        /// InstalationError.
        /// </summary>
        private static HPDIIProcessError InstallExeDependency(string exePath)
        {
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = "/install /passive /norestart", // silent install
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };

                using (var process = new Process { StartInfo = psi })
                {
                    process.Start();
                    // Both output streams are read to their end before the wait, then logged
                    // together with the exit code.
                    string output = process.StandardOutput.ReadToEnd();
                    string error = process.StandardError.ReadToEnd();

                    if (!process.WaitForExit(ProcessTimeout))
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("PsaInstallationHelper:InstallExeDependency() ---> Installation timed out for: " + exePath);
                        process.Kill();
                        return HPDIIProcessError.InstalationError;
                    }

                    int exitCode = process.ExitCode;
                    HPDIntegratedInstallerLogger.Logger.Info($"PsaInstallationHelper:InstallExeDependency() ---> Exit code: {exitCode}, Output: {output}, Error: {error}");

                    // Códigos típicos: 0 = éxito, 3010 = required reboot
                    if (exitCode == 0 || exitCode == 3010)
                    {
                        return HPDIIProcessError.OK;
                    }
                    else
                    {
                        return HPDIIProcessError.InstalationError;
                    }
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("PsaInstallationHelper:InstallExeDependency() ---> Exception installing .exe: " + ex.Message);
                return HPDIIProcessError.InstalationError;
            }
        }

        private static string GetTagFromManifest(string manifestContent, string tag)
        {
            int start = manifestContent.IndexOf(tag) + tag.Length; // skip the start tag
            int length = manifestContent.IndexOf("\"", start) - start;
            return manifestContent.Substring(start, length);
        }

        /// <summary>
        /// Maps PowerShell result text by exact, case-sensitive match: Error, DowngradeError and
        /// Success map to their codes, and any other text, null included, maps to FileOcuppied.
        /// </summary>
        private static HPDIIProcessError CheckStringValue(string value)
        {
            if (value == "Error")
                return HPDIIProcessError.InstalationError;
            else if (value == "DowngradeError")
                return HPDIIProcessError.DowngradeError;
            else if (value == "Success")
                return HPDIIProcessError.OK;
            else
                return HPDIIProcessError.FileOcuppied;
        }

        private static string CheckPathPnputil()
        {
            var pnpOsPath = File.Exists(@"c:\windows\sysnative\pnputil.exe") ? @"c:\windows\sysnative\pnputil.exe /add-driver" : @"c:\windows\system32\pnputil.exe /add-driver";
            return pnpOsPath;
        }

        /// <summary>
        /// Collects every file path under path, recursively. Any exception is written to the
        /// console and an empty array is returned, so callers never see the exception.
        /// </summary>
        private static string[] ReadDependencies(string path)
        {
            List<string> allFiles = new List<string>();

            try
            {
                allFiles.AddRange(Directory.GetFiles(path, "*.*", SearchOption.AllDirectories));
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error: {ex.Message}");
            }

            return allFiles.ToArray();
        }
    }
}
