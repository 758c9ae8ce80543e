/*
 * Synchronizes ICC color profiles from one printer into a local folder and records what was
 * downloaded. UpdateProcessAsync calls InitProcessUpdate, which loads the last saved state into
 * m_savedIcc, and then ExecuteProcessUpdate, which resolves a proxy for the printer. For Dune
 * devices, ExecuteProcessUpdate also compares a media list version against versions persisted as
 * JSON. ExecuteProfileListRequest then fetches the profile list, and UpdateWindowsProfiles
 * downloads each profile not already known. Downloaded Icc entries collect in m_tempUpdatedIcc,
 * and EndProcessUpdate hands them to the persistence service, launches a full-trust process with
 * the ICC folder and saves the state; the lists are instance state, so these steps run in this
 * order.
 */
using DevicesManager.Contracts;
using IccDuneConnector.Services;
using IccLionConnector.Services;
using IccSyncCommon.Contracts;
using IccSyncCommon.Models;
using IccSyncCommon.Services;
using IccSyncCommon.Wrappers;
using IccSyncCommonModels.Models;
using IccSyncService.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Storage;

namespace IccSyncService.Services
{
    public class ProfileColorsUpdateService : IProfileColorsUpdateService
    {
        private readonly IPersistanceService m_persistanceService;
        private readonly ILogger<IProfileColorsUpdateService> m_logger;
        /// <summary>
        /// Holds the profiles recorded in the last saved state; InitProcessUpdate fills it and
        /// IsUpdateNeeded reads it so unchanged profiles are not downloaded again.
        /// </summary>
        private readonly List<Icc> m_savedIcc = [];
        /// <summary>
        /// Holds the profiles downloaded in the current run; it is cleared at initialization,
        /// appended by ExecuteProfileListRequest and passed to UpdateState at the end.
        /// </summary>
        private readonly List<Icc> m_tempUpdatedIcc = [];
        private readonly AppConstants m_constValues;
        private readonly IFileService m_fileService;
        private readonly IWebServicesStore m_webServicesStore;
        private readonly IPrinterProxyFactory m_channelFactoryService;
        private readonly INamingService m_namingService;
        private readonly IFullTrustProcessLauncherWrapper m_fullTrustProcessLauncher;
        /// <summary>
        /// Holds the media list version last read from a Dune printer; it is copied onto the proxy
        /// before the proxies are written to disk.
        /// </summary>
        public string MediaListVersion = string.Empty;


        /// <summary>
        /// Holds the proxies persisted with their media list versions; it is reloaded from the JSON
        /// file on each ExecuteProcessUpdate call, grows on successful downloads, shrinks on empty
        /// ones, and is written back for Dune printers.
        /// </summary>
        List<PrinterProxy> deviceConfigurations = [];
        public ProfileColorsUpdateService(
            ILogger<IProfileColorsUpdateService> logger,
            IOptions<AppConstants> configs,
            IPersistanceService persistanceService,
            IWebServicesStore webServicesStore,
            IPrinterProxyFactory channelFactoryService,
            IFileService fileService,
            INamingService namingService,
            IFullTrustProcessLauncherWrapper fullTrustProcessLauncher)
        {
            m_logger = logger;
            // The options value is captured once, and every path used below comes from this
            // AppConstants instance.
            m_constValues = configs.Value;
            m_persistanceService = persistanceService;
            m_fileService = fileService;
            m_webServicesStore = webServicesStore;
            m_channelFactoryService = channelFactoryService;
            m_namingService = namingService;
            m_fullTrustProcessLauncher = fullTrustProcessLauncher;
        }
        /// <summary>
        /// Runs the whole profile update process for the given printer
        /// </summary>
        /// <returns>True if the initialization and the end of the process succeeded, false if not</returns>
        public async Task<bool> UpdateProcessAsync( CancellationToken cancelationToken, string PrinterName, string PrinterUri, string Platform)
        {
            // Initialization runs first so both lists are reset; its result only feeds the return
            // value and does not stop the run.
            var isInitialized = InitProcessUpdate();
           int occurrenceIndex = PrinterUri.LastIndexOf(':');
            int hostStart = PrinterUri.IndexOf("://", StringComparison.Ordinal) + 3;
            if (occurrenceIndex < hostStart)
            {
                // Without a port the address is cut where the path begins.
                int pathStart = PrinterUri.IndexOf('/', hostStart);
                // With no slash after the host, the whole URI length is kept.
                occurrenceIndex = pathStart < 0 ? PrinterUri.Length : pathStart;
            }
            // Replacing ipps with http keeps four characters, so the index computed on the
            // original string still fits.
            string printerAddress = PrinterUri.Replace("ipps", "http")[..occurrenceIndex];
            // The result of the printer step is not part of the return value; only initialization
            // and the final save decide it.
            ExecuteProcessUpdate(PrinterName, printerAddress, Platform); 
            var isSaved = EndProcessUpdate();
            // All the work above is synchronous, so this task is already complete when awaited.
            return await Task.FromResult(isInitialized && isSaved);
        }

        /// <summary>
        /// Initialization of the process Loads the ICC list stored in memory
        /// </summary>
        /// <returns>Returns the initialization process result</returns>
        public bool InitProcessUpdate()
        {
            // An exception while loading the last state makes initialization return false and
            // leaves the lists as they were.
            try
            {
                var saveIccProfiles = m_persistanceService.GetLastState();

                //add saved profiles to current list
                m_savedIcc.Clear();
                // Replacing rather than appending keeps entries from a previous run from being
                // counted twice.
                m_savedIcc.AddRange(saveIccProfiles);

                //clear profiles
                m_tempUpdatedIcc.Clear();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Executes the update process configuration for the given printer
        /// </summary>
        /// <returns>Returns the operation result</returns>
        public bool ExecuteProcessUpdate(string printerName, string printerUrl, string printerModel)
        {
            PrinterProxy proxyClient; 
            bool status = true;

            try
            {
                // A thrown exception and a null proxy both end this step with false; a null proxy
                // is logged as an incompatible or URI-less printer.
                proxyClient = m_channelFactoryService.GetProxyPrinter(printerName, printerUrl, printerModel);
            }
            catch (Exception e)
            {
                m_logger.LogError(e, $"Error found when getting the proxy client: {e.Message}");
                return false;
            }

            if (proxyClient == null)
            {
                m_logger.LogInformation($"Skipped printer {printerName} as it doesn't have an URI or is not compatible");

                return false;
            }
            m_logger.LogInformation("Compatible printers found, starting sync of profiles for them");

            // The list is rebuilt from the file on each call, so the JSON written later holds the
            // file contents plus this run's changes.
            deviceConfigurations = [];
            if (File.Exists(m_constValues.PersistanceMediaListVersionFilePath))
            {
                string savedConfigurations = File.ReadAllText(m_constValues.PersistanceMediaListVersionFilePath);
                // The file is the JSON array written below; each flat object is matched from an
                // opening brace to the first closing brace, which works because a serialized
                // PrinterProxy holds no nested objects.
                foreach (Match match in Regex.Matches(savedConfigurations, @"\{[^}]+\}"))
                {
                    try
                    {
                        var savedProxy = JsonSerializer.Deserialize<PrinterProxy>(match.Value);
                        if (savedProxy != null)
                        {
                            deviceConfigurations.Add(savedProxy);
                        }
                    }
                    catch (JsonException e)
                    {
                        // Entries that fail to parse are skipped and reported on the console, not
                        // through the logger.
                        Console.WriteLine("Error when deserialize JSON: " + e.Message);
                    }
                }
            }

            // Every ipp occurrence in the URI text is replaced: with https for Dune, with http for
            // other models.
            if (proxyClient.ProxyUri.AbsoluteUri.Contains("ipp"))
            {
                proxyClient.ProxyUri = proxyClient.DeviceModel == DeviceModel.Dune
                    ? new Uri(proxyClient.ProxyUri.AbsoluteUri.Replace("ipp", "https"))
                    : new Uri(proxyClient.ProxyUri.AbsoluteUri.Replace("ipp", "http"));
            }

            if (proxyClient.DeviceModel == DeviceModel.Dune)
            {
                try
                {
                    // The async version request is blocked on; an exception from it is caught
                    // below and marks the step as failed.
                    var versionRequest = m_webServicesStore.GetWebService(proxyClient.DeviceModel)
                        .GetProfileListVersionRequest(proxyClient.ProxyUri);
                    versionRequest.GetAwaiter().GetResult();
                    MediaListVersion = versionRequest.Result.ToString();
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, e.Message);
                    status = false;
                }

                // A stored entry matches on queue name and URI; Uri equality compares the
                // addresses, not the object references.
                var storedProxy = deviceConfigurations.FirstOrDefault(p => p.QueueName == proxyClient.QueueName && p.ProxyUri == proxyClient.ProxyUri);

                if (storedProxy != null)
                {
                    // The text Unknown error is treated as a failed version read; in that case
                    // nothing is stored and only a log entry is written.
                    if (!MediaListVersion.Equals("Unknown error"))
                    {
                        if (storedProxy.MediaListVersion.Equals(MediaListVersion))
                        {
                            m_logger.LogInformation($"{storedProxy.MediaListVersion} <-- Match from remote printer {proxyClient.QueueName} at {DateTime.Now}");
                            m_logger.LogInformation($"No icc update needed from remote printer {proxyClient.QueueName}");
                        }
                        else
                        {
                            m_logger.LogInformation($"{storedProxy.MediaListVersion} <-- New version from remote printer {proxyClient.QueueName} at {DateTime.Now}");
                            m_logger.LogInformation($"Icc update needed from remote printer {proxyClient.QueueName}");
                            proxyClient.MediaListVersion = MediaListVersion;
                            // Changing the stored entry changes the object held in
                            // deviceConfigurations, so the new version is part of the JSON written
                            // below.
                            storedProxy.MediaListVersion = MediaListVersion;
                        }
                    }
                    else
                    {
                        m_logger.LogInformation($"Error getting MediaListVersion <-- from remote printer {proxyClient.QueueName} at {DateTime.Now}");
                    }
                }
                else if (!MediaListVersion.Equals("Unknown error"))
                {
                    m_logger.LogInformation($"{MediaListVersion} <-- New version from remote printer {proxyClient.QueueName} at {DateTime.Now}");
                    m_logger.LogInformation($"Icc update needed from remote printer {proxyClient.QueueName}");
                }
                else
                {
                    m_logger.LogInformation($"Error getting MediaListVersion <-- from remote printer {proxyClient.QueueName} at {DateTime.Now}");
                }

                // Profiles are requested whether or not the version matched; the comparison above
                // affects only logging and the stored value.
                status = ExecuteProfileListRequest(proxyClient);
                // This is set after the request so that a proxy added to deviceConfigurations
                // during the downloads is saved with the current version.
                proxyClient.MediaListVersion = MediaListVersion;

                string configurationsJson = JsonSerializer.Serialize(deviceConfigurations, new JsonSerializerOptions { WriteIndented = true });
                // The whole list overwrites the file, including entries for other printers loaded
                // at the start.
                File.WriteAllText(m_constValues.PersistanceMediaListVersionFilePath, configurationsJson);
            }
            else
            {
                // Other models skip version tracking and go straight to the profile list.
                status = ExecuteProfileListRequest(proxyClient);
            }

            return status;
        }


        public bool ExecuteProfileListRequest(PrinterProxy printerProxy)
        {
            bool status = true;
            try
            {

                // Result blocks the thread; faults arrive wrapped in an AggregateException, which
                // the catch below also handles.
                var result = m_webServicesStore.GetWebService(printerProxy.DeviceModel)
                .GetProfileListRequest(printerProxy.ProxyUri).Result;

                // A fixed five-second pause follows every list request, before any download
                // starts.
                Thread.Sleep(5000);

                // A null or empty list leaves status true and adds nothing.
                if (result != null && result.Any())
                {
                    m_logger.LogInformation($"Getting {result.Length} icc from remote printer {printerProxy.QueueName}");

                    // UpdateWindowsProfiles is an iterator, so its downloads run only while
                    // AddRange enumerates it.
                    var profilesToUpdate = UpdateWindowsProfiles(printerProxy, result);
                    m_tempUpdatedIcc.AddRange(profilesToUpdate);
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, e.Message);
                status = false;
            }
            return status;
        }


       

        /// <summary>
        /// End the update process, saves the current state on each ICC if there is a change
        /// on it or to the CheckSum inside it
        /// </summary>
        /// <returns>Returns the operation result</returns>
        public bool EndProcessUpdate()
        {
            bool status;
            // UpdateState decides whether anything changed; when it returns false, nothing is
            // launched or saved and the result is true.
            if (m_persistanceService.UpdateState(m_tempUpdatedIcc))
            {
                try
                {
                    // The argument is the text iccs followed by the ICC folder path; Wait blocks
                    // until the launch call completes.
                    var result = m_fullTrustProcessLauncher.LaunchFullTrustProcessForCurrentAppWithArgumentsAsync("iccs " + m_constValues.IccPath);
                    result.AsTask().Wait();

                }
                catch
                {
                    // A launch failure returns false before SaveCurrentState runs, so the new
                    // state is not saved.
                    m_logger.LogError("Unable to copy files to the destination folder");
                    return false;
                }
                status = m_persistanceService.SaveCurrentState();
            }


            else
            {
                status = true;
            }

            return status;
        }
        /// <summary>
        /// Updates the provided Icc Models adding a custom name, local
        /// paths for saving the ICC, and additional data, it also tries to
        /// download the ICC in to its local system and returns an IEnumerable
        /// of all the ICC Profiles that have been downloaded
        /// </summary>
        /// <param name="printerProxy">The printer the profiles belong to</param>
        /// <param name="profiles">The Device Profiles containing the ICC</param>
        /// <returns>Returns the Icc Models of the downloaded profiles</returns>
        public IEnumerable<Icc> UpdateWindowsProfiles(PrinterProxy printerProxy, IEnumerable<IccSyncCommonModels.Models.CommonProfile> profiles)
        {
            // The Dune warm-up below happens at most once per call, on the first profile that
            // needs an update.
            bool firstLoop = true;
            foreach (var profile in profiles)
            {
                var icc = GetIcc(printerProxy.QueueName, profile);
                // Profiles already present in the saved list or in this run's list are skipped
                // without a download.
                if (IsUpdateNeeded(icc))
                {
                    // For Dune, the first needed profile is requested once and the data discarded,
                    // then the thread waits 30 seconds before the real download.
                    if (printerProxy.DeviceModel == DeviceModel.Dune & firstLoop == true)
                    {
                        m_logger.LogInformation("First get of profile list from: " + printerProxy.ProxyUri.Host);
                        _ = m_webServicesStore.GetWebService(printerProxy.DeviceModel).GetProfileAsync(printerProxy.ProxyUri, profile).Result;

                        m_logger.LogInformation("Waiting list from: " + printerProxy.ProxyUri.Host);
                        Thread.Sleep(30000);
                        firstLoop = false;
                    }

                    // Each download blocks on the async call, one profile at a time.
                    byte[] data = m_webServicesStore.GetWebService(printerProxy.DeviceModel).GetProfileAsync(printerProxy.ProxyUri, profile).Result;

                    if (data.Any())
                    {
                        // If writing the file fails, the profile is neither yielded nor recorded.
                        if (m_fileService.ByteArrayToFile(data, icc.IccLocalPath))
                        {
                            // This checksum covers the downloaded bytes and is kept apart from the
                            // CheckSum that came with the printer's list.
                            icc.LocalCheckSum = m_fileService.ByteArrayChecksum(data);
                            m_logger.LogInformation(icc.FileName + " LOCAL_BYTE[]_CHKSUM " + icc.LocalCheckSum);

                            
                                // Adding the proxy here is what puts a newly seen printer into the
                                // persisted list.
                                if (!deviceConfigurations.Contains(printerProxy))
                                {
                                    deviceConfigurations.Add(printerProxy);
                                }
                            
                           

                            // Each successful file write hands the Icc straight to the enumerating
                            // caller.
                            yield return icc;
                        }
                    }
                    else
                    {
                        // An empty download is logged at both information and error level and
                        // drops this proxy object from the persisted list.
                        m_logger.LogInformation("Profile download request error! Printer Connection lost?");
                        m_logger.LogError("Profile download request error! Printer Connection lost?");

                        if (deviceConfigurations.Contains(printerProxy))
                        {
                            deviceConfigurations.Remove(printerProxy);

                        }

                    }
                }
        }
        }

        private bool IsUpdateNeeded(Icc icc)
        {
            // Icc equality compares FileName, MediaRevision and OwnerQeuename, so a saved revision
            // 2 against a remote revision 3 for the same file and queue finds no match, and an
            // update is needed.
            var result = m_savedIcc.FirstOrDefault(profile => profile.Equals(icc));
            var icctemp = m_tempUpdatedIcc.FirstOrDefault(prof => prof.Equals(icc));

            if (result == null && icctemp == null)
            {
                return true;
            }
            return false;
        }

        public Icc GetIcc(string queueName, CommonProfile profile)
        {
            string fileName = m_namingService.GetFileName(queueName, profile);

            string iccName = m_namingService.GetIccName(profile);

            // The local path is the ICC folder plus the naming service's file name plus the
            // configured extension; IccName is derived separately from the profile.
            string iccPath = Path.Combine(m_constValues.IccPath, fileName + m_constValues.IccProfileExtension);

            return new Icc(iccName, queueName, profile, iccPath);
        }


    }
}
