/*
 * Runs as an elevated command-line step that installs driver packages with pnputil, sets up an IPP
 * print queue and writes registry values, all driven by key/value pairs parsed from the arguments.
 * Main parses the arguments once into a dictionary and passes it through a fixed sequence: INF
 * installation, a Windows-version branch that either removes a service and its driver package or
 * installs a service INF, IPP queue creation with an optional rename, queue and installer
 * registration, and a printing policy value. The static PrinterQueueManager field carries spooler
 * and queue work across steps. Some failures end the process at once with exit code -1 or 1,
 * skipping every later step; others are only logged, and a full run ends with exit code 0.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using log4net.Config;
using Microsoft.Win32;
using SharpIpp;
using SharpIpp.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Printing;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Web;


namespace PELMELIAElevatedProcess
{
    /// <summary>
    /// Static entry class; all state is the one shared queue manager, and every step reads its
    /// inputs from the dictionary built in Main.
    /// </summary>
    class ProgramElevatedProcess
    {
        /// <summary>
        /// Shared queue manager used by the USB step (spooler restart) and the IPP queue step (port
        /// creation, lookup and rename); ObtainDnsNameByIpp takes one as a parameter that hides
        /// this field.
        /// </summary>
        private static PrinterQueueManager prmng = new PrinterQueueManager();

        /// <summary>
        /// Exit codes seen from here: -1 when a required path argument is missing, an INF install
        /// fails or the IPP port cannot be added; 1 when the USB registry write fails; 0 after all
        /// steps finish.
        /// </summary>
        static void Main(string[] args)
        {
            foreach (string singleArg in args)
            {
                // Arguments are URL-encoded for logging so spaces and control characters show
                // escaped on a single log line.
                HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.Main() --> arg: " + HttpUtility.UrlEncode(singleArg) + ".");
            }

            // log4net reads its settings from the entry assembly's ".config" file beside the
            // executable.
            XmlConfigurator.Configure(new FileInfo(Assembly.GetEntryAssembly().Location + ".config"));
            Dictionary<string, string> commandDictionary = ParseCommand(args);
            // An empty dictionary is only logged here; the run still stops in InstallPsaInf, which
            // exits with -1 when "-pathpsa" is absent.
            if (commandDictionary.Count == 0)
            {
                HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess.Main() --> No parameters provided.");
            }
            foreach (KeyValuePair<string, string> entry in commandDictionary)
            {
                HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.Main() --> Command dictionary.\tKey: " + HttpUtility.UrlEncode(entry.Key) + ".\tvalue: " + HttpUtility.UrlEncode(entry.Value));
            }

            // Runs first and is mandatory: without a usable "-pathpsa" the process exits before
            // any queue or registry work.
            InstallPsaInf(commandDictionary);
            // On Windows 11 24H2 or later the service and its driver package are removed; on older
            // versions the service INF from "-pathservice" is installed instead, which is also
            // mandatory there.
            if (SystemUtilities.IsWindows1124H2OrSuperior())
            {
                UninstallService();
            } else
            {
                InstallServiceInf(commandDictionary);
            }
            // Queue creation needs a valid "-ip"; with "-dns" as well it also sets permissions on
            // the queue and renames it.
            CreateIppQueue(commandDictionary);

            // Registration reads "-dns" and "-ip" from the same dictionary, so it records the
            // names passed in rather than anything read back from the spooler.
            RegisterDriversInstalled(commandDictionary);
            EnableIPPOverUSB(commandDictionary);
            RegisterInstaller();
            ForceSoftwareRasterization();

            // Explicit exit with 0 reached only when no earlier step ended the process.
            Environment.Exit(0);
        }

        /// <summary>
        /// Stops and deletes the named service, then removes its driver package by looking up the
        /// package's published name. Every failure is logged and none ends the process, since the
        /// outer catch swallows all exceptions.
        /// </summary>
        private static void UninstallService()
        {
            try
            {
                var service = ServiceController.GetServices()
                    .FirstOrDefault(s => s.ServiceName == "HPDrvExtSvc");
                if (service == null)
                {
                    HPDIntegratedInstallerLogger.Logger.Info("Service 'HPDrvExtSvc' does not exist.");
                }
                else
                {
                    // A stop is sent only to a running or starting service; one already stopping
                    // or stopped goes straight to deletion.
                    if (service.Status != ServiceControllerStatus.Stopped &&
                        service.Status != ServiceControllerStatus.StopPending)
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("Stopping service 'HPDrvExtSvc'...");
                        service.Stop();
                        // If the service is not stopped within 30 seconds, WaitForStatus throws a
                        // timeout exception, the outer catch logs it, and neither deletion nor
                        // driver removal runs.
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                        HPDIntegratedInstallerLogger.Logger.Info("Service 'HPDrvExtSvc' stopped.");
                    }

                    HPDIntegratedInstallerLogger.Logger.Info("Deleting service 'HPDrvExtSvc'...");
                    // Deletion goes through sc.exe with both output streams redirected, so its
                    // messages can be put into the error log when the exit code is nonzero.
                    var scProcess = new System.Diagnostics.Process
                    {
                        StartInfo = new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = "sc.exe",
                            Arguments = "delete \"HPDrvExtSvc\"",
                            CreateNoWindow = true,
                            UseShellExecute = false,
                            RedirectStandardOutput = true,
                            RedirectStandardError = true
                        }
                    };
                    scProcess.Start();
                    string output = scProcess.StandardOutput.ReadToEnd();
                    string error = scProcess.StandardError.ReadToEnd();
                    scProcess.WaitForExit();

                    if (scProcess.ExitCode == 0)
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("Service 'HPDrvExtSvc' deleted successfully.");
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error($"Failed to delete service 'HPDrvExtSvc'. Error: {error} Output: {output}");
                    }
                }
                // Driver removal runs whether or not the service existed, so a leftover package is
                // still removed after the service is gone.
                HPDIntegratedInstallerLogger.Logger.Info("Attempting to remove driver package hpdesx64.inf using pnputil...");

                // pnputil removes packages by published name, not by the original INF file name,
                // so the name is looked up from the driver store listing first.
                string publishedName = GetPublishedInfName("hpdesx64.inf");

                if (publishedName == null)
                {
                    HPDIntegratedInstallerLogger.Logger.Error("Failed to find published name for 'hpdesx64.inf'. It may not be installed.");
                    return;
                }

                // RunPowerShell reports success with the exact string "Success"; any other result
                // counts as failure.
                string resultPnpUtil = PowershellHelper.RunPowerShell(DeleteInfCommand(publishedName), true, false);
                if (resultPnpUtil != "Success")
                {
                    HPDIntegratedInstallerLogger.Logger.Error("Failed to remove driver package 'hpdesx64.inf'");
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("Error uninstalling service and driver: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs only when "-usb" was given as a key; ParseCommand keeps a key only when a value
        /// follows it, so "-usb" alone at the end of the arguments is dropped.
        /// </summary>
        private static void EnableIPPOverUSB(Dictionary<string, string> dic)
        {
            if (dic.ContainsKey("-usb"))
            {
                HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.EnableIPPOverUSB() --> Add registry key.");
                // Writes the DWORD PreferIPP = 1 under the USB Monitor key; /f overwrites an
                // existing value without prompting.
                String result = PowershellHelper.RunPowerShell($"reg add \"HKLM\\System\\CurrentControlSet\\Control\\Print\\Monitors\\USB Monitor\" /f /v PreferIPP /t REG_DWORD /d 1", false, false);
                if (result != "Success")
                {
                    HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess.EnableIPPOverUSB() --> Error adding registry key");
                    // Unlike other failures, which exit with -1, this one exits with 1.
                    Environment.Exit(1);
                }
                // The spooler is restarted after the value is written so the USB monitor, which
                // the spooler loads, reads the new setting.
                prmng.RestartSpooler();
            }
        }

        /// <summary>
        /// Returns the short host name for a printer address by reverse DNS, or an empty string
        /// when the lookup fails.
        /// </summary>
        public static string ObtainDnsNameByIpp(string address, PrinterQueueManager prmng)
        {

            // for sharp ipp 
            if (IPAddress.TryParse(address, out IPAddress parsedAddress))
            {
                if (parsedAddress.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    if (!address.StartsWith("[") && !address.EndsWith("]"))
                    {
                        address = "[" + address + "]";
                    }
                }
            }
            Uri uri = new Uri("ipp://" + address);

            SharpIppClient client = new SharpIppClient();

            var request = new GetPrinterAttributesRequest
            {
                PrinterUri = uri
            };

            request.RequestedAttributes = new List<string> { "printer-dns-sd-name" };

            try
            {
                // Dns.GetHostEntry resolves the address to a host entry; only the first label is
                // kept, e.g. "plotter01.office.local" gives "plotter01".
                string hostnameInitial = Dns.GetHostEntry(address).HostName;
                string hostname = hostnameInitial.Split('.')[0];
                HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:ObtainDnsNameByIpp() ---> Printer DNS-SD Name correct.");
                return hostname;
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:ObtainDnsNameByIpp() ---> Error obtaining printer-dns-sd-name: " + ex.Message);
            }
            // The empty string reaches CreateIppQueue as the queue name to change, so on a failed
            // lookup the permission step finds no printer and logs an error.
            return string.Empty;
        }

        /// <summary>
        /// Creates the IPP port for "-ip" and, when "-dns" passes validation, gives the
        /// Administrators group rights on the queue and renames it. An invalid or missing "-ip"
        /// skips the whole step without ending the process.
        /// </summary>
        private static void CreateIppQueue(Dictionary<string, string> dic)
        {

            string ip;
            if (dic.ContainsKey("-ip") && ValidatorHelper.ValidateIPOrHostName(dic["-ip"], out ip))
            {
                // Any existing WSD port for this address is checked and switched to TCP before the
                // IPP port is added.
                prmng.checkWSDPortAndModifyToTCP(ip);
                if (!prmng.AddIPPPort(ip))
                {
                    Environment.Exit(-1);
                }
                if (dic.ContainsKey("-dns"))
                {
                    string dnsRenameName = dic["-dns"];
                    // The configuration is read from InstallerConfiguration.xml in a "config"
                    // folder beside the executable's folder; it supplies the SKU list that the new
                    // name must match.
                    string auxConfigPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\..\\config\\InstallerConfiguration.xml";
                    HPDIntegratedInstallerLogger.Logger.Info("App:OnStartup() ---> auxConfigPath:" + auxConfigPath);
                    ConfigManager.Deserialize<ConfigData>(auxConfigPath);
                    List<string> SKUsList = ConfigManager.ConfigData.SupportedSKUsList;
                    if (ValidatorHelper.ValidateDnsName(dnsRenameName, SKUsList))
                    {
                        LocalPrintServer localPrintServer = new LocalPrintServer();
                        prmng.getIfPrinterIsInstalledWithIp(ip, localPrintServer);
                        // The queue to change is found by the short host name from reverse DNS,
                        // not by the "-dns" value, which is the new name.
                        string dnsNameInitial = ObtainDnsNameByIpp(ip, prmng);
                        // The Administrators group name is resolved from its well-known SID, so
                        // the code gets the localized account name on non-English Windows.
                        string administratorsGroup = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null).Translate(typeof(NTAccount)).Value;
                        // Permissions are set before the rename because the WMI lookup in
                        // SetPrinterPermissions matches the queue by its current name.
                        SetPrinterPermissions(dnsNameInitial, administratorsGroup);
                        prmng.RenamePrinterQueue(dnsNameInitial, dnsRenameName);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a name when any configured SKU appears inside it, ignoring case: with the SKU
        /// "abc12", "Office-ABC12-2" passes and "Office-XYZ" fails. It reloads the configuration
        /// file on each call.
        /// </summary>
        private static bool ValidateDnsName(string dnsNameRename)
        {
            string auxConfigPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\..\\config\\InstallerConfiguration.xml";
            HPDIntegratedInstallerLogger.Logger.Info("App:OnStartup() ---> auxConfigPath:" + auxConfigPath);
            ConfigManager.Deserialize<ConfigData>(auxConfigPath);
            if (ConfigManager.ConfigData.SupportedSKUsList.Any(sku => dnsNameRename.ToUpperInvariant().Contains(sku.ToUpperInvariant())) == false)
            {
                return false;
            }
            HPDIntegratedInstallerLogger.Logger.Info("App:OnStartup() ---> DNS Name correct.");
            return true;
        }

        /// <summary>
        /// Adds an access-allowed entry for the administrators group to the DACL of every printer
        /// whose WMI name matches. Existing entries are kept. Any failure, including no matching
        /// printer, is logged and not rethrown.
        /// </summary>
        public static void SetPrinterPermissions(string printerName, string adminGroup)
        {
            try
            {
                // Backslashes and single quotes are escaped for the WQL string literal, e.g.
                // "Office\Q'1" becomes "Office\\Q\'1"; null is treated as an empty name.
                string escapedPrinterName = (printerName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher($"SELECT * FROM Win32_Printer WHERE Name = '{escapedPrinterName}'"))
                using (ManagementObjectCollection printers = searcher.Get())
                {
                    if (printers.Count == 0)
                        throw new Exception($"Printer not found: {printerName}");
                    foreach (ManagementObject printer in printers)
                    {
                        ManagementBaseObject securityDescriptor = null;
                        ManagementBaseObject getSecurityDescriptorResult = printer.InvokeMethod("GetSecurityDescriptor", null, null);
                        // Win32_Printer methods report success with a ReturnValue of 0; any other
                        // value aborts the remaining printers through the catch below.
                        var returnValue = (uint)getSecurityDescriptorResult["ReturnValue"];
                        if (returnValue != 0)
                            throw new Exception("Failed to get security descriptor.");
                        securityDescriptor = (ManagementBaseObject)getSecurityDescriptorResult["Descriptor"];
                        // The DACL array is copied into a list so a new entry can be appended and
                        // the whole array written back.
                        List<ManagementBaseObject> daclEntries = new List<ManagementBaseObject>((ManagementBaseObject[])securityDescriptor["DACL"]);

                        ManagementClass aceClass = new ManagementClass(new ManagementPath("Win32_ACE"));
                        ManagementClass trusteeClass = new ManagementClass(new ManagementPath("Win32_Trustee"));
                        ManagementObject ace = (ManagementObject)aceClass.CreateInstance();
                        ManagementObject trustee = trusteeClass.CreateInstance();
                        // The trustee's SID is taken from the translated account name, while its
                        // Name field is the fixed string "Administrators".
                        trustee["Name"] = "Administrators";
                        trustee["SIDString"] = ((SecurityIdentifier)new NTAccount(adminGroup).Translate(typeof(SecurityIdentifier))).ToString();
                        ace["AccessMask"] = 0x000F003C;
                        // AceFlags 0 sets no inheritance flags on the new entry.
                        ace["AceFlags"] = 0;
                        ace["AceType"] = 0; // Access allowed
                        ace["Trustee"] = trustee;

                        daclEntries.Add(ace);
                        // The extended DACL replaces the old one on the same descriptor object,
                        // which is then passed whole to SetSecurityDescriptor.
                        securityDescriptor["DACL"] = daclEntries.ToArray();

                        ManagementBaseObject setPermsParams = printer.GetMethodParameters("SetSecurityDescriptor");
                        setPermsParams["Descriptor"] = securityDescriptor;
                        ManagementBaseObject setSecurityDescriptorResult = printer.InvokeMethod("SetSecurityDescriptor", setPermsParams, null);
                        if ((uint)setSecurityDescriptorResult["ReturnValue"] != 0)
                            throw new Exception("Failed to set security descriptor.");
                        HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.SetPrinterPermissions() --> Permissions set successfully");
                    }
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess.SetPrinterPermissions() --> Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Installs the INF named by the "-pathservice" URI in the same way InstallPsaInf does. A
        /// missing key ends the process with -1, while a URI that fails validation is only logged
        /// and the run goes on.
        /// </summary>
        private static void InstallServiceInf(Dictionary<string, string> dic)
        {
            if (dic.ContainsKey("-pathservice"))
            {
                // The value has already been through ValidatorHelper.SanitizeInput in ParseCommand
                // and is validated again as a URI here.
                string psaInfPath = dic["-pathservice"];
                HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallServiceInf() --> psainfpath " + HttpUtility.UrlEncode(psaInfPath));
                if (ValidatorHelper.ValidateUri(psaInfPath))
                {
                    Uri uri = new Uri(psaInfPath);
                    String result;
                    // Only the URI's path part is used, so a file URI turns into a local path for
                    // pnputil.
                    string installCommand = GenerateInfInstallationCommand(uri.AbsolutePath);
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallServiceInf() --> INF installation command " + HttpUtility.UrlEncode(installCommand) + ".");
                    result = PowershellHelper.RunPowerShell(installCommand, true, false);
                    if (result != "Success")
                    {
                        Environment.Exit(-1);
                    }
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallServiceInf() --> command INF service.");
                }
                else
                {
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallPsaInf() --> Uri " + HttpUtility.UrlEncode(psaInfPath) + " could not be validated.");
                }
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess.InstallServiceInf() --> command fails.");
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Installs the INF named by the "-pathpsa" URI through pnputil and exits with -1 if the
        /// key is missing or the install does not report "Success". This key is required on every
        /// Windows version because Main always calls this first.
        /// </summary>
        private static void InstallPsaInf(Dictionary<string, string> dic)
        {
            
            if (dic.ContainsKey("-pathpsa"))
            {
                string psaInfPath = dic["-pathpsa"];
                HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallPsaInf() --> psainfpath " + HttpUtility.UrlEncode(psaInfPath));
                if (ValidatorHelper.ValidateUri(psaInfPath))
                {
                    Uri uri = new Uri(psaInfPath);
                    String result;
                    string installCommand = GenerateInfInstallationCommand(uri.AbsolutePath);
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallPsaInf() --> INF installation command " + HttpUtility.UrlEncode(installCommand) + ".");
                    result = PowershellHelper.RunPowerShell(installCommand, true, false);
                    if (result != "Success")
                    {
                        Environment.Exit(-1);
                    }
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallPsaInf() --> command INF psa.");
                }
                else
                {
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess.InstallPsaInf() --> Uri " + HttpUtility.UrlEncode(psaInfPath) + " could not be validated.");
                }
            } else
            {
                HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess.InstallPsaInf() --> command fails.");
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Builds a pnputil add-and-install command from a URI path: percent escapes are decoded
        /// and the path is wrapped in single quotes with inner quotes doubled, as PowerShell
        /// single-quoted strings require. E.g. "/C:/My%20Drivers/x.inf" gives "&lt;pnputil&gt;
        /// /add-driver '/C:/My Drivers/x.inf' /install".
        /// </summary>
        private static string GenerateInfInstallationCommand(string pathInf)
        {
            return CheckPathPnputil() + " " + "'" + System.Uri.UnescapeDataString(pathInf).Replace("'", "''") + "'" + " /install";
        }

        /// <summary>
        /// Scans the pnputil driver listing for the package whose original name matches, ignoring
        /// case, and returns its published name. Returns null when nothing matches, when there is
        /// no output, or on any exception.
        /// </summary>
        private static string GetPublishedInfName(string originalInfName)
        {
            try
            {
                string result = PowershellHelper.RunPowerShell(CheckPathPnputilEnumInf(), true, true);

                if (result == null)
                {
                    HPDIntegratedInstallerLogger.Logger.Error("Error getting published INF name: No output from pnputil.");
                    return null;
                }

                string publishedName = null;

                // Output is split on the platform line break; empty lines stay in the array and
                // match neither prefix.
                string[] lines = result.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                string currentPublishedName = null;

                foreach (string line in lines)
                {
                    // Each listing entry shows its published name before its original name, so the
                    // latest published name is kept until an original-name line tells whether it
                    // belongs to the wanted package.
                    if (line.Trim().StartsWith("Published Name", StringComparison.OrdinalIgnoreCase))
                    {
                        // Split(':')[1] keeps the text between the first and second colon,
                        // trimmed.
                        currentPublishedName = line.Split(':')[1].Trim();
                    }
                    else if (line.Trim().StartsWith("Original Name", StringComparison.OrdinalIgnoreCase))
                    {
                        string currentOriginalName = line.Split(':')[1].Trim();

                        if (string.Equals(currentOriginalName, originalInfName, StringComparison.OrdinalIgnoreCase))
                        {
                            publishedName = currentPublishedName;
                            break;
                        }
                    }
                }
                return publishedName;
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("Error getting published INF name: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a pnputil delete command for a published name, quoted the same way as the install
        /// path; /force removes the package even while devices still use it.
        /// </summary>
        private static string DeleteInfCommand(string infName)
        {
            return CheckPathPnputilDeleteInf() + " " + "'" + (infName ?? string.Empty).Replace("'", "''") + "'" + " /uninstall /force";
        }

        /// <summary>
        /// The sysnative path exists only when a 32-bit process runs on 64-bit Windows; using it
        /// reaches the native pnputil instead of the redirected System32 copy. The same check is
        /// repeated by the two helpers below.
        /// </summary>
        private static string CheckPathPnputil()
        {
            if (File.Exists("c:\\windows\\sysnative\\pnputil.exe"))
            {
                return "c:\\windows\\sysnative\\pnputil.exe /add-driver";
            }
            else
            {
                return "c:\\windows\\system32\\pnputil.exe /add-driver";
            }
        }

        private static string CheckPathPnputilDeleteInf()
        {
            if (File.Exists("c:\\windows\\sysnative\\pnputil.exe"))
            {
                return "c:\\windows\\sysnative\\pnputil.exe /delete-driver";
            }
            else
            {
                return "c:\\windows\\system32\\pnputil.exe /delete-driver";
            }
        }

        private static string CheckPathPnputilEnumInf()
        {
            if (File.Exists("c:\\windows\\sysnative\\pnputil.exe"))
            {
                return "c:\\windows\\sysnative\\pnputil.exe /enum-drivers";
            }
            else
            {
                return "c:\\windows\\system32\\pnputil.exe /enum-drivers";
            }
        }
        private static Dictionary<string, string> ParseCommand(string[] command)
        {
            Dictionary<string, string> commandDictionary = new Dictionary<string, string>();

            for (int i = 0; i < command.Length; i += 2)
            {
                if (i + 1 < command.Length)
                {
                    string key = command[i];
                    string value = ValidatorHelper.SanitizeInput(command[i + 1]);
                    commandDictionary[key] = value;
                }
            }

            return commandDictionary;
        }

        /// <summary>
        /// Records an installed queue under a "Queues Installed" registry key, in a subkey named
        /// after the "-dns" value, holding its name, address and driver. Runs only when "-dns" is
        /// present; failures are logged and never end the process.
        /// </summary>
        public static void RegisterDriversInstalled(Dictionary<string, string> dic)
        {
            const string queuesRegisterPath = @"SOFTWARE\IXVEVO\IXVEVO Large Format Installer\Products\IXVEVO DesignJet and PageWide XL\Queues Installed";

            if (dic.ContainsKey("-dns"))
            {
                if (HPDesignjetModifyRegistry.CreateKeyRegister(dic["-dns"], queuesRegisterPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot))
                {
                    HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:RegisterDriversInstalled() ---> Key " + "Queues Installed in key Path: " + HttpUtility.UrlEncode(queuesRegisterPath) + " --> Created Sucessfully");
                    // The per-queue subkey path is the parent key path plus the "-dns" value,
                    // matching the key created just above.
                    string queueRegistryPath = queuesRegisterPath + "\\" + dic["-dns"];

                    if (HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Name", dic["-dns"], queueRegistryPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.Unknown))
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:RegisterDriversInstalled() ---> Entry " + "Installed Queue Name" + " in " + HttpUtility.UrlEncode(queueRegistryPath) + " --> Created Sucessfully");
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:RegisterDriversInstalled() ---> ERROR Creating entry " + "Installed Queue Name" + " in " + HttpUtility.UrlEncode(queueRegistryPath));
                    }

                    // The address value comes straight from "-ip" as given on the command line.
                    if (HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Address", dic["-ip"], queueRegistryPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.Unknown))
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:RegisterDriversInstalled() ---> Entry " + "Installed Queue Address" + " in " + HttpUtility.UrlEncode(queueRegistryPath) + " --> Created Sucessfully");
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:RegisterDriversInstalled() ---> ERROR Creating entry " + "Installed Queue Address" + " in " + HttpUtility.UrlEncode(queueRegistryPath));
                    }

                    var valueCreated = HPDesignjetModifyRegistry.CreateRegisterEntry("Installed Queue Driver", dic["-dns"], queueRegistryPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.Unknown);
                    if (valueCreated)
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:RegisterDriversInstalled() ---> Entry " + "Installed Queue Driver" + " in " + HttpUtility.UrlEncode(queueRegistryPath) + " --> Created Sucessfully");
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:RegisterDriversInstalled() ---> ERROR Creating entry " + "Installed Queue Driver" + " in " + HttpUtility.UrlEncode(queueRegistryPath));
                    }

                    // The last two log entries report the outcome of the driver value write kept
                    // in valueCreated.
                    if (valueCreated)
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:RegisterDriversInstalled() ---> Entry " + "Installed SKU Name" + " in " + HttpUtility.UrlEncode(queueRegistryPath) + " --> Created Sucessfully");
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:RegisterDriversInstalled() ---> ERROR Creating entry " + "Installed SKU Name" + " in " + HttpUtility.UrlEncode(queueRegistryPath));
                    }
                    if (valueCreated)
                    {
                        HPDIntegratedInstallerLogger.Logger.Info("ProgramElevatedProcess:RegisterDriversInstalled() ---> Entry " + "Installed Queue Driver Type" + " in " + HttpUtility.UrlEncode(queueRegistryPath) + " --> Created Sucessfully");
                    }
                    else
                    {
                        HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:RegisterDriversInstalled() ---> ERROR Creating entry " + "Installed Queue Driver Type" + " in " + HttpUtility.UrlEncode(queueRegistryPath));
                    }
                }
                else
                {
                    HPDIntegratedInstallerLogger.Logger.Error("ProgramElevatedProcess:RegisterDriversInstalled() ---> ERROR Creating Key " + "Queues Installed in key Path: " + HttpUtility.UrlEncode(queuesRegisterPath));
                }
            }
        }

        /// <summary>
        /// Creates the product key under the installer's Products key and writes the installer's
        /// name, version and executable path into it. Each write is tried and logged on its own, so
        /// one failure does not stop the others.
        /// </summary>
        private static void RegisterInstaller()
        {
            const string RegKeyPath = @"SOFTWARE\IXVEVO\IXVEVO Large Format Installer\Products";
            // Points at the key created by the first call, so the values land inside the new
            // product key.
            const string RegKeyPathOver = @"SOFTWARE\IXVEVO\IXVEVO Large Format Installer\Products\IXVEVO DesignJet and PageWide XL\";

            if (HPDesignjetModifyRegistry.CreateKeyRegister("IXVEVO DesignJet and PageWide XL", RegKeyPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot))
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Key " + "\\IXVEVO DesignJet and PageWide XL\\" + " in key Path: " + RegKeyPath + " --> Created Sucessfully");
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating Key " + "\\IXVEVO DesignJet and PageWide XL\\" + " in key Path: " + RegKeyPath);
            }
            if (HPDesignjetModifyRegistry.CreateRegisterEntry("Installer Name", "IXVEVO Driver and Software Installer for DesignJet and PageWide XL printers", RegKeyPathOver, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.Unknown))
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Entry " + "Installer Name" + " in " + RegKeyPathOver + " --> Created Sucessfully");
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating entry " + "Installer Name" + " in " + RegKeyPathOver);
            }
            if (HPDesignjetModifyRegistry.CreateRegisterEntry("Installer Version", "1.2022.221214.36", RegKeyPathOver, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.Unknown))
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Entry " + "Installer Version" + " in " + RegKeyPathOver + " --> Created Sucessfully");
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating entry " + "Installer Version" + " in " + RegKeyPathOver);
            }
            // The path stored is that of the entry assembly, i.e. this elevated executable.
            string strInstallerPath = Assembly.GetEntryAssembly().Location;
            if (HPDesignjetModifyRegistry.CreateRegisterEntry("Installer Path", strInstallerPath, RegKeyPathOver, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.Unknown))
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:RegisterInstaller() ---> Entry " + "Installer Path" + " in " + RegKeyPathOver + " --> Created Sucessfully");
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:RegisterInstaller() ---> ERROR Creating entry " + "Installer Path" + " in " + RegKeyPathOver);
            }
        }

        /// <summary>
        /// Sets the printing policy value ForceSoftwareRasterization to DWORD 1 under the machine
        /// policy key, creating the key path first if needed. A failure is logged only, so the
        /// process still exits with 0.
        /// </summary>
        private static void ForceSoftwareRasterization()
        {
            const string ForceSoftwareRasterizationKeyPath = @"SOFTWARE\Policies\Microsoft\Windows NT\Printers";
            const int KeyValueForceSoftwareRasterization = 1;

            // The value is written only after the whole key path is confirmed, because the policy
            // key may not exist on a fresh system.
            if (HPDesignjetModifyRegistry.EnsureKeyPathExists(ForceSoftwareRasterizationKeyPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot) == false)
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:ForceSoftwareRasterization() ---> ERROR Creating Key Path " + ForceSoftwareRasterizationKeyPath);
            }
            else if (HPDesignjetModifyRegistry.CreateRegisterEntry("ForceSoftwareRasterization", KeyValueForceSoftwareRasterization, ForceSoftwareRasterizationKeyPath, HPDesignjetTypeOfRegistryBase.LocalMachineRoot, RegistryValueKind.DWord))
            {
                HPDIntegratedInstallerLogger.Logger.Info("WizardInstallationBase:ForceSoftwareRasterization() ---> Created Registry Entry ForceSoftwareRasterization in " + ForceSoftwareRasterizationKeyPath + " --> Created Sucessfully");
            }
            else
            {
                HPDIntegratedInstallerLogger.Logger.Error("WizardInstallationBase:ForceSoftwareRasterization() ---> ERROR Creating Resgistry entry ForceSoftwareRasterization in " + ForceSoftwareRasterizationKeyPath);
            }
        }

    }

}
