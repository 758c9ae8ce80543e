/*
 * Hosts a print workflow background task for a virtual printer, turning the job content the system
 * hands over into the printer's output format. OnRun runs first: it takes a deferral, builds every
 * helper by hand, loads the driver configuration on a worker task and stores the workflow handler,
 * add-on manager, message bus and PSA interface in fields. OnVirtualPrinterDataAvailable then uses
 * those fields for one job. It optionally wraps the streams for dumping, starts the message bus
 * session, sends OXPS or PDF input to the workflow handler and aborts any other type. It finishes
 * by cleaning up the bus and completing the deferral.
 */
using BIDIManager.Interfaces;
using IXVEVO.PSA.PSALib.Interfaces;
using IXVEVO.PSA.PSALib.Models;
using IXVEVO.PSA.PSALib.Utilities;
using LFPRenderingComponent;
using PDCManager;
using IXVEVO.PSA.PrintSchema;
using RalbeTia;
using PelbeVex;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.HooksService;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.PTManipulatorFeatures;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;
using Windows.Storage.Streams;
using WorkflowManager.Interfaces;
using WorkflowManager.Renders.Wrappers;
using WorkflowManager.Renders.Wrappers.Interfaces;
using WorkflowManager.Workflows;
using WorkflowManager.Workflows.Interfaces;
using static IXVEVO.PSA.PSALib.Models.ClickDownloaderLauncher;
using static PelbeVex.Wrappers.EncodingWrapper;
using static PelbeVex.XmlWrapperFactory;

namespace WorkflowManager
{
    public class VirtualPrinterWorkflowBackgroundTask : IVirtualPrinterWorkflowBackgroundTask
    {
        /// <summary>
        /// Built at the end of OnRun from the renderer, add-on manager, ticket manipulator and
        /// persistence workarounds; it stays null if OnRun throws before then.
        /// </summary>
        IWorkflowHandler _workflow = null;
        /// <summary>
        /// Created at the start of OnRun with the "error" level; the configuration task later
        /// replaces its level and enabled flag with the values from the config file.
        /// </summary>
        private IPSALogger _log = null;
        private IPathWrapper _path = null;
        private IFileSystemManager _cachedFileMan = null;
        private IStorageFolderWrapper _storageFolder = null;
        private IApplicationDataWrapper _appdata = null;
        private IStringWrapper _string = null;
        /// <summary>
        /// Taken at the start of OnRun and completed only at the end of
        /// OnVirtualPrinterDataAvailable, which keeps the background task alive between the two
        /// calls.
        /// </summary>
        private BackgroundTaskDeferral _workflowTaskInstanceDeferral = null;
        private IAddOnManager _addOnManager = null;
        private ITaskWrapper _task;
        private IIppAttributeValueDumper _ippAttributeValueDumper;
        private IXmlManager _xmlManager;
        /// <summary>
        /// Static, so one instance is shared by every task object; it is passed to the OXPS
        /// conversion and stopped by StopTimer after each data event.
        /// </summary>
        private static Stopwatch _jobTimer;
        private IPSAInterface _psaInterface;
        /// <summary>
        /// The same instance is given to the PSA interface and to the Click add-on workflow, so
        /// initializing it per job in OnVirtualPrinterDataAvailable affects both.
        /// </summary>
        private IBgProcessMessageBus _bgProcessMessageBus;
        private IConfigManager _configManager;
        /// <summary>
        /// The token is passed to PrepareWorkflows and to the conversion calls; the source is
        /// disposed and cleared when a data event ends.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;

        /// <summary>
        /// Builds the object graph and loads configuration; any exception is logged and swallowed,
        /// leaving later fields null, which the catch blocks in OnVirtualPrinterDataAvailable then
        /// absorb.
        /// </summary>
        public void OnRun(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                Stopwatch stopwatchOnpld = new Stopwatch();
                // The deferral is taken before anything else so the task outlives this method even
                // if construction fails.
                _workflowTaskInstanceDeferral = taskInstance.GetDeferral();
                _log = new WELRATIXLogger("PSA");
                // Until the configuration task applies the configured level, logging runs at this
                // level.
                _log.SetLogLevel("error");
                _log.EnableLogs(true);
                stopwatchOnpld.Start();

                // dependency injection
                IXElementWrapper xElementWrapper = new XElementWrapper();
                ILfpRenderComponentWrapper lFPWrapper = new LfpRenderComponentWrapper(new Facade());
                _path = new PathWrapper();
                IFileWrapper fileWrapper = new FileWrapper();
                IFileCache cache = new FileCache(fileWrapper, _log);
                // One cached file manager is shared by the XML, config, persistence, dumper and
                // message-bus components built below.
                _cachedFileMan = new CachedFileSystemManager(fileWrapper, cache, Encoding.UTF8);
                IXmlWrapperFactory xmlWrapperFactory = new XmlWrapperFactory(new PrintXmlHelper());
                _xmlManager = new XmlManager(_cachedFileMan, _log, xElementWrapper, _path, xmlWrapperFactory);
                IDirectoryWrapper directoryWrapper = new DirectoryWrapper();
                _appdata = new ApplicationDataWrapper();
                IStorageFileWrapper storageFileWrapper = new StorageFileWrapper();
                IPackageWrapper packageWrapper = new PackageWrapper();
                _storageFolder = new StorageFolderWrapper();
                _string = new StringWrapper();
                IWindowsIdentityWrapper windowsIdentityWrapper = new WindowsIdentityWrapper();
                _ippAttributeValueDumper = new IppAttributeValueDumper(
                    _log,
                    directoryWrapper,
                    _string,
                    _path,
                    _cachedFileMan);
                IDeviceInformationWrapper deviceInformationWrapper = new DeviceInformationWrapper();
                _task = new TaskWrapper();
                IQueueHelper queueHelper = new QueueHelper(_string, _path, _appdata, deviceInformationWrapper, _task, directoryWrapper);
                IXmlDocumentWrapper xmlDocumentWrapper = new XmlDocumentWrapper();
                IDoubleWrapper doubleWrapper = new DoubleWrapper();
                _configManager = new ConfigManager(_log, _path, _cachedFileMan, _appdata, _string, _xmlManager, doubleWrapper);
                CommonUtil _commonUtil = new
                    CommonUtil(_log, _path, _cachedFileMan, storageFileWrapper, xElementWrapper, _appdata,
                    packageWrapper, directoryWrapper, _storageFolder, _string, queueHelper, _xmlManager, xmlDocumentWrapper, fileWrapper, _configManager);

                XmlUtility xmlUtility = new XmlUtility();
                // The factory is created without its dependencies because CommonUtil needs the XML
                // manager, which needs the factory; Initialize closes that cycle once CommonUtil
                // exists.
                xmlWrapperFactory.Initialize(xmlUtility, _commonUtil, _log, _string);

                // This config is the captured variable that the worker task below overwrites; it
                // is read only after copyConfiguration.Wait(), so the renderer and Click workflow
                // see the values loaded from the file.
                IDriverConfig config = new DriverConfig(false, "information", false, 60, 0.8, 0.8, 32, null, null, null);
                // Configuration loading runs on a worker task while the rest of the graph is built
                // on this thread; the two meet again at copyConfiguration.Wait().
                Task copyConfiguration = _task.Run(
                    async () =>
                    {
                        // The configuration file is copied into the local folder only when it is
                        // missing, so an existing file is kept.
                        if (!_cachedFileMan.Exists(_path.Combine(_appdata.GetCurrentLocalFolderPath(), "AppConfig.xml")))
                        {
                            // Blocking here keeps GetConfigValues from running before the copied
                            // file exists.
                            _commonUtil.CopyConfigurationFile().Wait();
                        }
                        // Log level and enabled flag are applied right after loading, so the start
                        // message below already uses the configured settings.
                        config = _configManager.GetConfigValues();
                        _log.SetLogLevel(config.LogLevel);
                        _log.EnableLogs(config.IsLogEnabled);
                        _log.I(() => "PrintSupportWorkflowBackgroundTask  Run Started");
                    });

                IRegexWrapper regexWrapper = new RegexWrapper();
                IPersistenceManager _persistenceManager = new PersistenceManager(_cachedFileMan, _path, queueHelper, _log, _string, _appdata, directoryWrapper, _xmlManager);
                IPtPersistenceWorkarounds _ptPersistenceWorkarounds = new PtPersistenceWorkarounds(_log, xElementWrapper, _string, _persistenceManager, _xmlManager);
                INetComLibraryWrapper netComLibraryWrapper = new NetComLibraryWrapper(_log);
                IVersionWrapper versionWrapper = new VersionWrapper();
                IRegistry registry = new RegistryWrapper();
                IVersionChecker versionChecker = new ClickVersionChecker(registry, windowsIdentityWrapper, _log);
                ILauncher launcher = new ClickLauncher(_log);
                IEnvironmentWrapper environmentWrapper = new EnvironmentWrapper();
                IJsonHelper jsonHelper = new JsonHelper();
                IPreviewStatusChecker previewStatusChecker = new PreviewStatusChecker(
                    _cachedFileMan,
                    environmentWrapper,
                    jsonHelper,
                    _log);
                IDontShowAgainChecker dontShowAgainChecker = new DontShowAgainChecker(environmentWrapper, _log, fileWrapper);
                IWebClientWrapper webClientWrapper = new WebClientWrapper(new HttpClient());
                ISWLSManager swlsManager = new SWLSManager(webClientWrapper, jsonHelper);
                IWrapperFactory wrapperFactory = new WrapperFactory();
                IProcessStaticWrapper processWrapper = new ProcessStaticWrapper();
                IInt32Wrapper int32Wrapper = new Int32Wrapper();
                IMathWrapper mathWrapper = new MathWrapper();
                IEncodingWrapper encodingWrapper = new EncodingWrapper();
                IArrayWrapper arrayWrapper = new ArrayWrapper();
                IDownloader downloaderLauncher = new ClickDownloaderLauncher(
                                                    _path,
                                                    fileWrapper,
                                                    wrapperFactory,
                                                    processWrapper,
                                                    environmentWrapper,
                                                    registry,
                                                    _task,
                                                    _log,
                                                    webClientWrapper,
                                                    regexWrapper,
                                                    _string,
                                                    int32Wrapper,
                                                    mathWrapper,
                                                    encodingWrapper,
                                                    versionWrapper,
                                                    arrayWrapper
                                                    );
                IClickNetComService clickNetComService = new ClickNetComService(_log, netComLibraryWrapper, versionWrapper, _string, windowsIdentityWrapper, versionChecker, launcher, previewStatusChecker, dontShowAgainChecker, swlsManager, downloaderLauncher);
                IList<IBIDIFeature> bidifeatureList = null;
                BIDIManager.BIDIManager bidiManager = new BIDIManager.BIDIManager(_log, bidifeatureList, _ippAttributeValueDumper, _appdata, _path, _string, _task);
                // Ticket initialization workarounds handed to PTManipulator, in this order:
                // page-order override first, then hold for attended mode.
                List<ITicketInitializationWorkaround> ticketInitializationWrokarounds = new List<ITicketInitializationWorkaround>()
                {
                    new OverrideDefaultPageOrder(_persistenceManager, _xmlManager),
                    new HoldForAttendedMode(_commonUtil, _string)
                };
                var ptManipulator = new PTManipulator(_log, _commonUtil, ticketInitializationWrokarounds, _configManager, false);

                IDateTimeWrapper dateTimeWrapper = new DateTimeWrapper();
                IStorageFileWrapper storageWrapper = new StorageFileWrapper();
                ICultureInfoWrapper cultureWrapper = new CultureInfoWrapper();
                IGlobalizationPreferencesWrapper globalizationPreferencesWrapper = new GlobalizationPreferencesWrapper();
                IRhineheartHelper rhineheartHelper = new RhineheartHelper(webClientWrapper);
                ISurveyUtilities surveyUtilities = new SurveyUtilities(_log, dateTimeWrapper, storageWrapper, cultureWrapper, globalizationPreferencesWrapper, _string, rhineheartHelper, clickNetComService);
                IAssemblyWrapper assemblyWrapper = new AssemblyWrapper();
                IFWVersionChecker fWVersionChecker = new FWVersionChecker(_persistenceManager, cultureWrapper, _log, assemblyWrapper, _path);
                IDontShowAgain dontShowAgainFwUpdate = new DontShowAgainFwUpdate(_persistenceManager, _string);
                IFileLockManager fileLockManager = new FileLockManager(fileWrapper, _task);
                IGuidWrapper guidWrapper = new GuidWrapper();
                IJsonSerializerWrapper jsonSerializerWrapper = new JsonSerializerWrapper();
                _bgProcessMessageBus = new BgProcessMessageBus(_path, fileLockManager, guidWrapper, fileWrapper, environmentWrapper, jsonSerializerWrapper, _string, _log, wrapperFactory, queueHelper);
                IRenderingEngineHelper renderingEngineHelper = new RenderingEngineHelper(_configManager, registry, _log);
                _psaInterface = new PSAInterface(_log, surveyUtilities, fWVersionChecker, dontShowAgainFwUpdate, _bgProcessMessageBus, renderingEngineHelper);

                IIppAttributesPersistance ippAttributesPersistance = new IppAttributesPersistance(jsonSerializerWrapper, _cachedFileMan, _log, _string, _path, queueHelper);
                // Must come before the renderer and Click workflow, which take config and
                // config.IsLogEnabled. If the task threw, Wait throws, the outer catch logs it and
                // _addOnManager and _workflow stay null.
                copyConfiguration.Wait();

                IRenderer lFPRenderer = new LFPRenderer(lFPWrapper, _log, _persistenceManager, _string, config, ippAttributesPersistance);
                IAddOnWorkflow clickWorkflowHandle = new ClickWorkflow(_log,
                                                                    _path,
                                                                    _cachedFileMan,
                                                                    _storageFolder,
                                                                    bidiManager,
                                                                    _bgProcessMessageBus,
                                                                    _string,
                                                                    lFPWrapper,
                                                                    guidWrapper,
                                                                    versionWrapper,
                                                                    config.IsLogEnabled);
                List<IAddOnWorkflow> addOnWorkflows = new List<IAddOnWorkflow>()
                   {
                       clickWorkflowHandle
                   };

                // The add-on manager holds exactly one workflow, the Click workflow built above.
                _addOnManager = new AddOnManager(addOnWorkflows);
                _workflow = new
                WorkflowHandler(_commonUtil, _log, _ptPersistenceWorkarounds,
                lFPRenderer, _addOnManager, ptManipulator, _xmlManager, _string);

                stopwatchOnpld.Stop();
                // Elapsed time covers construction only from the deferral onward, including the
                // wait for configuration.
                _log.I(() => $"PrintSupportWorkflowBackgroundTask Run() execution time taken: {stopwatchOnpld.ElapsedMilliseconds}");
            }
            catch (Exception e)
            {
                _log.E(() => e);
            }
            // Logged even when construction failed; the deferral stays open here either way.
            _log.I(() => $"PrintSupportWorkflowBackgroundTask  Run Ended");
            return;
        }




        /// <summary>
        /// Processes one job: optional stream dumping, message bus and add-on setup, format
        /// dispatch, then cleanup and deferral completion. Each stage has its own try block, so a
        /// failure in processing still lets cleanup and completion run.
        /// </summary>
        public void OnVirtualPrinterDataAvailable
       (
           IVirtualPrinterDataAvailableArgsWrapper argsWrapper, IPrintWorkflowVirtualPrinterSessionWrapper senderWrapper)
        {
            Stopwatch stopwatchOnpld = new Stopwatch();
            IInputStream? dataInputStream = null;
            IOutputStream? dataOutputStream = null;
            // Stays false when reading the config throws, so a config failure only turns dumping
            // off instead of stopping the job.
            bool isDumpEnabled = false;
            try
            {
                isDumpEnabled = _configManager.GetConfigValues().IsDumpEnabled;
            }
            catch (Exception e)
            {
                _log.I(() => $"exception caught{e.Message}");
            }
            if (isDumpEnabled)
            {
                // Both dumper streams share one helper, so the input copy and the output copy are
                // handled by the same dump location logic.
                IInputStream source = argsWrapper.SourceContent.GetInputStream();
                IAsyncInfoWrapper asyncInfo = new AsyncInfoWrapper();
                IXpsDataStreamHelper dataStreamHelper = new DumpXpsDataStreamHelper(_appdata, _path, _cachedFileMan, _storageFolder,
                                                         _log);
                dataInputStream =
                    new InputDumperStream(source, dataStreamHelper, asyncInfo, _task, _log);
                dataOutputStream =
                    new OutputDumperStream(dataStreamHelper, asyncInfo, _task, _log);
            }

            // Receives null streams when dumping is off, and the dumper streams when it is on.
            var argstWrapper = new VirtualPrinterDataAvailableArgsModificationWrapper(_string, argsWrapper, senderWrapper, _ippAttributeValueDumper,
                                                          dataInputStream, dataOutputStream,
                                                          _xmlManager);

            try
            {
                _log.I("Init BgProcessMessageBus " + senderWrapper.Printer.PrinterName + " " + argsWrapper.Configuration.SessionId);
                // The bus is started with this job's UI launcher, printer name and session id
                // before the PSA interface and add-on workflows, which hold the same bus, are
                // initialized.
                _bgProcessMessageBus.Init(argsWrapper.UILauncher, senderWrapper.Printer.PrinterName, argsWrapper.Configuration.SessionId);

                _psaInterface.InitForPdlModification(argstWrapper);
                _addOnManager.Init(argstWrapper);
                // Add-on workflows are initialized with the job wrapper and prepared before
                // conversion starts.
                _addOnManager.PrepareWorkflows(_cancellationToken);
                _log.I(() => $"OnPdlModificationRequested() Entered");
                stopwatchOnpld.Start();
                // Content types are compared with OrdinalIgnoreCase, so "Application/OXPS" takes
                // this branch as well.
                if (_string.Equals(argstWrapper.SourceContentType, "application/oxps",
                                                                  StringComparison.OrdinalIgnoreCase))
                {
                    _log.I(() => $"Input format application/oxps");
                    // OXPS input passes false and the shared job timer.
                    _workflow.XPSToPDLConversion(argstWrapper, false, _cancellationToken, _jobTimer);
                }
                else if (_string.Equals(argstWrapper.SourceContentType, "application/pdf",
                                                                       StringComparison.OrdinalIgnoreCase))
                {
                    _log.I(() => $"Input is PDF format");
                    // PDF input passes true and no timer.
                    _workflow.XPSToPDLConversion(argstWrapper, true, _cancellationToken, null);
                }
                else
                {
                    _log.I(() => $"unhandled format");
                    // Any other content type ends the job as failed through the original args
                    // configuration, without calling the workflow handler.
                    argsWrapper.Configuration.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                }
            }
            catch (Exception e)
            {
                // Processing errors are logged at info level and not rethrown, so execution always
                // reaches bus cleanup.
                _log.I(() => $"exception caught{e.Message}");
            }
            try
            {
                // Kept in its own try block so a cleanup failure cannot stop the timers or the
                // deferral completion that follow.
                _bgProcessMessageBus.Cleanup();
            }
            catch (Exception e)
            {
                _log.I(() => $"exception caught{e.Message}");
            }
            _log.I(() => $"OnVirtualPrinterDataAvailable() Exited");
            stopwatchOnpld.Stop();
            // Stops the shared job timer, if it is running, at the end of every data event.
            StopTimer();
            _log.I(() => $"OnVirtualPrinterDataAvailable() execution time taken: {stopwatchOnpld.ElapsedMilliseconds}");
            _log.I(() => $"=============================================================");

            // Clearing the field after disposing lets a later call skip the dispose through the
            // null-conditional.
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
            try
            {
                // Completing the deferral ends the background task's lifetime, so it comes last;
                // the null-conditional covers the case where OnRun never obtained it.
                _workflowTaskInstanceDeferral?.Complete();
            }
            catch (Exception ex)
            {
                _log.E(ex.Message, ex);
            }
        }
        /// <summary>
        /// Stops the timer only when it exists and is running, so calling it with no timer or a
        /// stopped one does nothing.
        /// </summary>
        private void StopTimer()
        {
            if (_jobTimer?.IsRunning == true)
            {
                _jobTimer.Stop();
            }
        }

    }
}
