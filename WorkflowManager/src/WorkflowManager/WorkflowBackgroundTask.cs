/*
 * Runs a printer's print-support workflow as a background task. OnRun builds the whole graph of
 * wrappers, managers, renderer and add-on workflows once and keeps the pieces in fields. The
 * per-job callbacks then use those fields, so OnRun has to finish first. OnJobStarting restarts
 * the shared job timer, creates a fresh cancellation token source, and hands BIDI and localization
 * to the workflow handler. OnPdlModificationRequested and OnVirtualPrinterDataAvailable optionally
 * wrap the content in dumping streams, prepare the message bus, PSA interface and add-ons, then
 * send OXPS or PDF input to the conversion. Cancellation signals the token, writes a marker file
 * and completes the task deferral.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using IXVEVO.PSA.PrintSchema;
using Windows.ApplicationModel.Background;
using Windows.Devices.Printers;
using Windows.Devices.Printers.Extensions;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;
using BIDIManager;
using BIDIManager.Interfaces;
using IXVEVO.PSA.PSALib.Models;
using IXVEVO.PSA.PSALib.Utilities;
using PelbeVex;
using PelbeVex.HooksService;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.PTManipulatorFeatures;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using WorkflowManager.Interfaces;
using WorkflowManager.Renders;
using WorkflowManager.Workflows;
using WorkflowManager.Workflows.Interfaces;
using WorkflowManager.Renders.Wrappers;
using RalbeTia;
using Windows.Storage.Streams;
using LFPRenderingComponent;

namespace WorkflowManager
{
    /// <summary>
    /// Fields are filled by OnRun and reused by each later callback on the same instance. The
    /// cancellation source is replaced in OnJobStarting and cleared at the end of every job or
    /// cancel.
    /// </summary>
    public class WorkflowBackgroundTask : IWorkflowBackgroundTask
    {
        /// <summary>
        /// Built last in OnRun; receives the job-start call and every OXPS or PDF conversion.
        /// </summary>
        private IWorkflowHandler _workflow;
        private IPSALogger _log;
        private IPathWrapper _path;
        /// <summary>
        /// File access that goes through FileCache; it is shared by the XML, config, dump and
        /// cancellation helpers.
        /// </summary>
        private IFileSystemManager _cachedFileMan;
        private IStorageFolderWrapper _storageFolder;
        private IApplicationDataWrapper _appdata;
        private IStringWrapper _string;
        /// <summary>
        /// Taken in OnRun so the background task keeps running after OnRun returns. It is completed
        /// on cancel and at the end of each PDL or virtual-printer request.
        /// </summary>
        private BackgroundTaskDeferral _workflowTaskInstanceDeferral;

        //// Add-on
        private IAddOnManager _addOnManager;

        private ICommonUtil _commonUtil;
        private ITaskWrapper _task;
        private IIppAttributeValueDumper _ippAttributeValueDumper;
        private IXmlManager _xmlManager;
        private IBIDIManager _bidiManager;
        /// <summary>
        /// Static, so a single stopwatch is shared by every instance of this task in the process.
        /// InitTimer restarts it from zero in OnJobStarting, and StopTimer stops it when a PDL or
        /// virtual-printer request ends.
        /// </summary>
        private static Stopwatch _jobTimer;
        private IPSAInterface _psaInterface;
        private ICultureInfoWrapper _cultureInfoWrapper;
        private IGlobalizationPreferencesWrapper _globalizationPreferencesWrapper;
        private ICancellationFileHelper _cancellationFileHelper;
        /// <summary>
        /// Initialized per request with the printer name and a session key, and cleaned up after
        /// each request and on cancel.
        /// </summary>
        private IBgProcessMessageBus _bgProcessMessageBus;
        /// <summary>
        /// Read again at the start of each PDL or virtual-printer request so the dump setting
        /// follows the current AppConfig values.
        /// </summary>
        private IConfigManager _configManager;
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Copy of the token taken in OnJobStarting. It is passed to the PSA interface, the add-ons
        /// and the conversion, and stays in this field after the source is cleared.
        /// </summary>
        private CancellationToken _cancellationToken;

        /// <summary> The main workflow task, executed for each job
        /// </summary>
        /// <param name="taskInstance"></param>
        public void OnRun(IBackgroundTaskInstance taskInstance)
        {
            // Declared outside the task lambda so the values loaded inside it are visible here
            // once initJS.Wait() returns.
            IDriverConfig driverConfig;
            Stopwatch stopwatchOnpld;
            try
            {
                stopwatchOnpld = new Stopwatch();
                // The deferral outlives this method. Without it the task could end as soon as
                // OnRun returns, before any job callback arrives.
                _workflowTaskInstanceDeferral = taskInstance.GetDeferral();
                _log = new WELRATIXLogger("PSA");
                // Starts at error level with logging on, so construction failures are recorded
                // before the AppConfig values replace these settings inside the task below.
                _log.SetLogLevel("error");
                _log.EnableLogs(true);
                stopwatchOnpld.Start();

                LfpRenderComponentWrapper lfpRenderComponentWrapper=new LfpRenderComponentWrapper(new Facade());
                _path = new PathWrapper();
                var file = new FileWrapper();
                var fileCache = new FileCache(file, _log);
                _cachedFileMan = new CachedFileSystemManager(file, fileCache, System.Text.Encoding.UTF8);
                var xElementWrapper = new XElementWrapper();
                // Built with a null second argument and finished at the Initialize call further
                // down. CommonUtil needs _xmlManager, which needs this factory, and the factory in
                // turn needs CommonUtil, so setup has to happen in two steps.
                var xmlWrapperFactory = new XmlWrapperFactory(new PrintXmlHelper(),null);
                _xmlManager = new XmlManager(_cachedFileMan, _log, xElementWrapper, _path, xmlWrapperFactory);
                var storageFile = new StorageFileWrapper();
                _appdata = new ApplicationDataWrapper();
                var package = new PackageWrapper();
                var directory = new DirectoryWrapper();
                _storageFolder = new StorageFolderWrapper();
                _string = new StringWrapper();
                var windowsIdentityWrapper = new WindowsIdentityWrapper();
                _ippAttributeValueDumper = new IppAttributeValueDumper(_log, directory, _string,_path, _cachedFileMan);
                _cancellationFileHelper = new CancellationFileHelper(_cachedFileMan, _appdata,_log, _path);
                var deviceInformationWrapper = new DeviceInformationWrapper();
                _task = new TaskWrapper();
                var queueHelper = new QueueHelper(_string,_path,_appdata,deviceInformationWrapper,_task,directory);
                var xmlDocument = new XmlDocumentWrapper();
                var doubleWrapper = new DoubleWrapper();
                _configManager = new ConfigManager(_log, _path, _cachedFileMan, _appdata,_string, _xmlManager,doubleWrapper);
                _commonUtil = new CommonUtil(_log, _path, _cachedFileMan, storageFile, xElementWrapper,
                    _appdata, package, directory, _storageFolder, _string, queueHelper, _xmlManager,
                    xmlDocument, file, _configManager);
                var xmlUtility = new PDCManager.XmlUtility();
                xmlWrapperFactory.Initialize(xmlUtility,_commonUtil, _log,_string);
                // Defaults that stay in place until the config task assigns the loaded values.
                driverConfig = new DriverConfig(false, "information", false, 60, 0.8, 0.8, 32, null, null, null);
                // Create the app configuration if missing and apply its values
                var initJS = _task.Run(async () =>
                {
                    if (!_cachedFileMan.Exists(_path.Combine(_appdata.GetCurrentLocalFolderPath(), "AppConfig.xml")))
                        _commonUtil.CopyConfigurationFile().Wait();

                    // Replaces the startup error-level logging with the configured level and
                    // enable flag.
                    driverConfig = _configManager.GetConfigValues();
                    _log.SetLogLevel(driverConfig.LogLevel);
                    _log.EnableLogs(driverConfig.IsLogEnabled);
                    _log.I(() => @$"PrintSupportWorkflowBackgroundTask  Run Started");
                });

                var regex = new RegexWrapper();
                var persistenceManager = new PersistenceManager(_cachedFileMan, _path, queueHelper,_log,
                    _string,_appdata,directory,_xmlManager);
                var particularQueueHelper = new PtPersistenceWorkarounds(_log, xElementWrapper, _string,
                    persistenceManager, _xmlManager);
                var netComLibraryWrapper=new NetComLibraryWrapper(_log);
                var versionWrapper = new VersionWrapper();
                var registryWrapper = new RegistryWrapper();
                var versionChecker = new ClickVersionChecker(registryWrapper, windowsIdentityWrapper, _log);
                var launcher = new ClickLauncher(_log);
                var environmentWrapper=new EnvironmentWrapper();
                var jsonHelper=new JsonHelper();
                var previewStatusChecker=new PreviewStatusChecker(_cachedFileMan, environmentWrapper, jsonHelper,_log);
                var dontShowAgainChecker = new DontShowAgainChecker(environmentWrapper, _log, file);
                var httpClient = new System.Net.Http.HttpClient();
                var webClientWrapper=new WebClientWrapper(httpClient);
                var swlsManager = new SWLSManager(webClientWrapper, jsonHelper);
                var wrapperFactory=new WrapperFactory();
                var processStaticWrapper=new ProcessStaticWrapper();
                var int32Wrapper=new Int32Wrapper();
                var mathWrapper=new MathWrapper();
                var encodingWrapper=new EncodingWrapper();
                var arrayWrapper=new ArrayWrapper();
                var downloader = new ClickDownloaderLauncher(_path,file,wrapperFactory,processStaticWrapper,
                    environmentWrapper,registryWrapper,_task,_log,webClientWrapper,regex,_string,
                    int32Wrapper,mathWrapper,encodingWrapper,versionWrapper,arrayWrapper);
                var netComService = new ClickNetComService(_log, netComLibraryWrapper, versionWrapper, _string,
                    windowsIdentityWrapper, versionChecker, launcher, previewStatusChecker, dontShowAgainChecker,
                    swlsManager, downloader);
                _bidiManager = new BIDIManager.BIDIManager(_log, null, _ippAttributeValueDumper, _appdata, _path,
                    _string, _task);
                // Workarounds PTManipulator receives when it works on print tickets; the list is
                // fixed here.
                List<ITicketInitializationWorkaround> ticketInitializationWorkarounds =
                    new List<ITicketInitializationWorkaround>()
                    {
                        new OverrideDefaultPageOrder(persistenceManager, _xmlManager),
                        new HoldForAttendedMode(_commonUtil,_string)
                    };
                var pTManipulatorUsage = new PTManipulator(_log, _commonUtil, ticketInitializationWorkarounds, _configManager, driverConfig.IsDumpEnabled);
                
                _cultureInfoWrapper = new CultureInfoWrapper();
                _globalizationPreferencesWrapper = new GlobalizationPreferencesWrapper();
                var rhineheartHelper = new RhineheartHelper(webClientWrapper);
                var surveyUtilities = new SurveyUtilities(_log, new DateTimeWrapper(), new StorageFileWrapper(),
                    _cultureInfoWrapper, _globalizationPreferencesWrapper, _string, rhineheartHelper, netComService);
                var assemblyWrapper = new AssemblyWrapper();
                var fWVersionChecker = new FWVersionChecker(persistenceManager,_cultureInfoWrapper, _log,
                    assemblyWrapper, _path);
                var dontShowAgainFwUpdate = new DontShowAgainFwUpdate(persistenceManager, _string);
                var lockManager = new FileLockManager(file, _task);
                var guidWrapper=new GuidWrapper();
                var jsonSerializerWrapper=new JsonSerializerWrapper();
                // The bus gets a file lock manager and GUID source along with file, path and queue
                // helpers.
                _bgProcessMessageBus = new BgProcessMessageBus(_path, lockManager, guidWrapper, file,
                    environmentWrapper,  jsonSerializerWrapper, _string,  _log,  wrapperFactory,  queueHelper
                    );
                var renderingEngineHelper = new RenderingEngineHelper(_configManager, registryWrapper, _log);
                _psaInterface = new PSAInterface(_log, surveyUtilities, fWVersionChecker, dontShowAgainFwUpdate,
                    _bgProcessMessageBus,renderingEngineHelper);
                var ippAttributesPersistance = new IppAttributesPersistance(jsonSerializerWrapper,_cachedFileMan,_log,_string,_path,queueHelper);
                // Blocks until the config task ends. If the task threw, Wait rethrows wrapped in
                // an AggregateException, the catch below logs it, and the renderer, add-ons and
                // _workflow are left unset.
                initJS.Wait();
                // From here on the renderer and ClickWorkflow receive the driverConfig loaded from
                // AppConfig.
                var lFPRenderer = new LFPRenderer(lfpRenderComponentWrapper, _log, persistenceManager, _string, driverConfig,ippAttributesPersistance);
                //Initialize supplemental workflows            
                var clickWorkflow = new ClickWorkflow(_log, _path, _cachedFileMan, _storageFolder, _bidiManager, _bgProcessMessageBus, _string, lfpRenderComponentWrapper,guidWrapper, versionWrapper, driverConfig.IsLogEnabled);


                // Initialize Addon module
                var addOns = new List<IAddOnWorkflow> { clickWorkflow };
                // ClickWorkflow is the only add-on registered.
                _addOnManager = new AddOnManager(addOns);

                _workflow = new WorkflowHandler(_commonUtil, _log, particularQueueHelper, lFPRenderer, _addOnManager, pTManipulatorUsage, _xmlManager,_string);
                stopwatchOnpld.Stop();

                _log.I(()=>@$"PrintSupportWorkflowBackgroundTask Run() execution time taken: {stopwatchOnpld.ElapsedMilliseconds}");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The task deferral stays pending, so the task
                // keeps running.
                _log.E(()=>ex);
            }
            _log.I(() => @$"PrintSupportWorkflowBackgroundTask  Run Ended");
        }

        ///<summary>This function is called once to initiate the print job.
        ///</summary>
        public void OnJobStarting(IPrintJobStartArgsWrapper args)
        {
            // Keeps the job start open until Complete at the end of this method.
            var deferral = args.GetDeferral();
            // Starts the per-job time measurement that StopTimer ends when the PDL or
            // virtual-printer request finishes.
            InitTimer();
            Stopwatch stopwatchOnpld = new Stopwatch();
            stopwatchOnpld.Start();
            _log.I(()=>$"OnJobStarting() started");
            // Initialize cancellation token source for this job
            _cancellationTokenSource = new System.Threading.CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            
            // Check for pre-existing cancellation file
            _cancellationFileHelper.CheckCancellationFile();


            //needed to handle right hand margin issue
            args.SetSkipSystemRendering();

            // Binds BIDI to this job's printer before it is passed to the workflow handler.
            _bidiManager.Initialize(args.Printer);
            var resourceContextWrapper = new ResourceContextWrapper();
            var resourceManagerWrapper = new ResourceManagerWrapper();
            // Localization is rebuilt for every job from the current culture and globalization
            // preferences, then initialized before the handler gets it.
            var localLanguageProvider=new LocalLanguageProvider(_log,_string,_cultureInfoWrapper,_globalizationPreferencesWrapper);
            var localizationService=new LocalizationService(_log,localLanguageProvider,resourceContextWrapper,resourceManagerWrapper);
            localizationService.Initialize();
            _workflow.OnJobStarting(_bidiManager, localizationService,new PrinterErrorStateToast(new ToastLoaderWrapper()));

            _log.I(() => $"Background Task OnJobStarting() Ended");
            stopwatchOnpld.Stop();

            _log.I(()=>$"OnJobStarting  execution time taken: {stopwatchOnpld.ElapsedMilliseconds}");
            deferral.Complete();
        }

        public void OnTaskWorkflowInstanceCanceled(IBackgroundTaskInstance? sender, BackgroundTaskCancellationReason reason)
        {
            // Both the sender parameter and the logger are handled as possibly null here.
            _log?.I(() => $"OnTaskWorkflowInstanceCanceled() Started, Reason: {reason} - Sender: {sender}");

            try
            {
                // Kept in its own try so a cleanup failure does not stop the cancellation steps
                // below.
                _bgProcessMessageBus.Cleanup();
            }
            catch (Exception ex)
            {
                _log.I(() => $@"exception caught{ex.Message}");
            }


            // Cancel any ongoing render operations first (before waiting for deferral)
            try
            {
                // Signals the token already handed to the UI, add-ons and conversion. Because the
                // marker file is written in the same try, it is not written if Cancel throws.
                _cancellationTokenSource?.Cancel();
                // Write cancelled file on print cancel
                _cachedFileMan.WriteAllText(_path.Combine(_appdata.GetCurrentLocalFolderPath(), "cancelRequested"), string.Empty);
                _log?.I(() => $"Cancellation token has been set - All render operations will be cancelled");
            }
            catch (Exception ex)
            {
                _log?.E(() => $"Exception while canceling token: {ex.Message}", () => ex);
            }

            // Dispose the cancellation token source
            _cancellationTokenSource?.Dispose();
            // Set to null so later ?. calls on this field skip the disposed source.
            _cancellationTokenSource = null;

            // Lets the background task end.
            _workflowTaskInstanceDeferral?.Complete();

            _log?.I(() => $"OnTaskWorkflowInstanceCanceled() Ended");
        }

        public void OnPdlModificationRequested(IPdlModificationArgsWrapper args)
        {
            Stopwatch stopwatchOnpld = new Stopwatch();
            var deferral = args.GetDeferral();
            IInputStream? inputDumperStream = null;
            IOutputStream? outputDumperStream = null;
            // Defaults to false, so a failure while reading the config only turns dumping off; it
            // is logged at info level.
            bool isDumpEnabled = false;
            try
            {
                isDumpEnabled = _configManager.GetConfigValues().IsDumpEnabled;
            }
            catch (Exception ex)
            {
                _log.I(() => $@"exception caught{ex.Message}");
            }
            // With dumping on, the source input is wrapped and an output dumper is created, both
            // backed by DumpXpsDataStreamHelper. With dumping off, both stay null when passed to
            // the wrapper.
            if (isDumpEnabled)
            {
                var inputStream = args.SourceContent.GetInputStream();
                var asyncInfoWrapper = new AsyncInfoWrapper();
                var dumpXpsDataStreamHelper = new DumpXpsDataStreamHelper(_appdata, _path, _cachedFileMan,
                    _storageFolder, _log);
                inputDumperStream = new InputDumperStream(inputStream, dumpXpsDataStreamHelper, asyncInfoWrapper,
                    _task, _log);
                outputDumperStream = new OutputDumperStream(dumpXpsDataStreamHelper, asyncInfoWrapper, _task, _log);
            }

            // Wraps the platform args together with the dumper streams, the IPP dumper and the XML
            // manager. Every step below takes this wrapper.
            var pdlModificationArgs = new PdlModificationEventArgsWrapper(_string, args, _ippAttributeValueDumper,
                inputDumperStream, outputDumperStream, _xmlManager);
            try
            {
                // Bus key combines session and job, e.g. session "S1" and job 7 give "S1_7".
                _bgProcessMessageBus.Init(args.UILauncher, args.PrinterJob.Printer.PrinterName,
                    $"{args.Configuration.SessionId}_{args.PrinterJob.JobId}");
                _psaInterface.InitForPdlModification(pdlModificationArgs);
                // UI runs before rendering starts and gets the job token, so a cancel can reach
                // it.
                _psaInterface.ShowUIBeforeRendering(_cancellationToken);
                _addOnManager.Init(pdlModificationArgs);
                _addOnManager.PrepareWorkflows(_cancellationToken);
                //jumpstart worklfow
                _log.I(() => @$"OnPdlModificationRequested() Entered");
                stopwatchOnpld.Start();
                // Matched case-insensitively. "application/oxps" converts with the PDF flag false
                // and also gets the job timer. "application/pdf" passes true without the timer.
                // Any other type aborts the flow as JobFailed.
                if (_string.Equals(pdlModificationArgs.SourceContentType, "application/oxps", StringComparison.OrdinalIgnoreCase))
                {
                    _log.I(() => @$"Input format application/oxps");
                    // Logged only for the two handled content types.
                    AddAppDetailsInLog(args);
                    _workflow.XPSToPDLConversion(pdlModificationArgs, false, _cancellationToken,_jobTimer);
                }
                else if (_string.Equals(pdlModificationArgs.SourceContentType, "application/pdf", StringComparison.OrdinalIgnoreCase))
                {
                    _log.I(() => @$"Input is PDF format");
                    AddAppDetailsInLog(args);
                    _workflow.XPSToPDLConversion(pdlModificationArgs, true, _cancellationToken);
                }
                else
                {
                    _log.I(() => @$"unhandled format");
                    args.Configuration.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                }
                
            }
            catch (Exception ex)
            {
                _log.E(() => @$"exception caught{ex.Message}", () => ex);
                // Aborting can itself throw; that error is logged and swallowed so cleanup below
                // still runs.
                try
                {
                    args.Configuration.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                }
                catch (Exception abortEx)
                {
                    _log.E(() => @$"exception caught{abortEx.Message}", () => abortEx);
                }
            }

            try
            {
                // Runs after both the success and the failure paths.
                _bgProcessMessageBus.Cleanup();
            }
            catch (Exception ex)
            {
                _log.I(() => @$"exception caught{ex.Message}");
            }

            _log.I(() => @$"OnPdlModificationRequested() Exited");
            stopwatchOnpld.Stop();
            // Ends the job timer started in OnJobStarting.
            StopTimer();
            _log.I(() => @$"OnPdlModificationRequested() execution time taken: {stopwatchOnpld.ElapsedMilliseconds}");
            _log.I(() => @$"=============================================================");
            // The source for this job is released here, so a new job needs OnJobStarting to create
            // another.
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
            try
            {
                // Completes the per-request deferral and then the task deferral, so the task may
                // end after this job.
                deferral.Complete(); // We're done processing this job
                _workflowTaskInstanceDeferral?.Complete();
            }
            catch (Exception ex) // An exception during Complete is a backstop for if Windows kills the deferral task
            {
                _log.E(ex.Message, ex); // C++ ComException does not have an .HResult property
            }
        }

        public void OnVirtualPrinterDataAvailable(IVirtualPrinterDataAvailableArgsWrapper argsWrapper,
            IPrintWorkflowVirtualPrinterSessionWrapper senderWrapper)
        {
            Stopwatch stopwatchOnpld = new Stopwatch();
            IInputStream? inputDumperStream = null;
            IOutputStream? outputDumperStream = null;
            // Same dumping setup as the PDL handler. Here the config read sits outside any try, so
            // an exception from it leaves this method.
            if (_configManager.GetConfigValues().IsDumpEnabled)
            {
                var inputStream = argsWrapper.SourceContent.GetInputStream();
                var asyncInfoWrapper = new AsyncInfoWrapper();
                var dumpXpsDataStreamHelper = new DumpXpsDataStreamHelper(_appdata, _path, _cachedFileMan,
                    _storageFolder, _log);
                inputDumperStream = new InputDumperStream(inputStream, dumpXpsDataStreamHelper, asyncInfoWrapper,
                    _task, _log);
                outputDumperStream = new OutputDumperStream(dumpXpsDataStreamHelper, asyncInfoWrapper, _task, _log);
            }

            var pdlModificationArgs = new VirtualPrinterDataAvailableArgsModificationWrapper(_string, argsWrapper,
                senderWrapper, _ippAttributeValueDumper, inputDumperStream, outputDumperStream, _xmlManager);
            try
            {

                // Unlike the PDL path, the bus key is the session ID alone, with no job ID.
                _bgProcessMessageBus.Init(argsWrapper.UILauncher, senderWrapper.Printer.PrinterName,
                    argsWrapper.Configuration.SessionId);
                // On this path no UI is shown before rendering and no app details are logged.
                _psaInterface.InitForPdlModification(pdlModificationArgs);
                _addOnManager.Init(pdlModificationArgs);
                _addOnManager.PrepareWorkflows(_cancellationToken);
                //jumpstart worklfow
                _log.I(() => @$"OnPdlModificationRequested() Entered");
                stopwatchOnpld.Start();
                // Same case-insensitive dispatch as the PDL handler: OXPS gets the timer, PDF
                // passes true, other types abort.
                if (_string.Equals(pdlModificationArgs.SourceContentType, "application/oxps", StringComparison.OrdinalIgnoreCase))
                {
                    _log.I(() => @$"Input format application/oxps");
                    _workflow.XPSToPDLConversion(pdlModificationArgs, false, _cancellationToken, _jobTimer);
                }
                else if (_string.Equals(pdlModificationArgs.SourceContentType, "application/pdf", StringComparison.OrdinalIgnoreCase))
                {
                    _log.I(() => @$"Input is PDF format");
                    _workflow.XPSToPDLConversion(pdlModificationArgs, true, _cancellationToken);
                }
                else
                {
                    _log.I(() => @$"unhandled format");
                    argsWrapper.Configuration.AbortPrintFlow(PrintWorkflowJobAbortReason.JobFailed);
                }

            }
            catch (Exception ex)
            {
                // Logged at info level and not rethrown.
                _log.I(() => @$"exception caught{ex.Message}");
            }

            try
            {
                _bgProcessMessageBus.Cleanup();
            }
            catch (Exception ex)
            {
                _log.I(() => @$"exception caught{ex.Message}");
            }

            _log.I(() => @$"OnVirtualPrinterDataAvailable() Exited");
            stopwatchOnpld.Stop();
            StopTimer();
            _log.I(() => @$"OnVirtualPrinterDataAvailable() execution time taken: {stopwatchOnpld.ElapsedMilliseconds}");
            _log.I(() => @$"=============================================================");
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
            try
            {
                // There is no per-request deferral on this path, only the task deferral.
                _workflowTaskInstanceDeferral?.Complete();
            }
            catch (Exception ex) // An exception during Complete is a backstop for if Windows kills the deferral task
            {
                _log.E(ex.Message, ex); // C++ ComException does not have an .HResult property
            }
        }

        /// <summary>
        /// Writes the identity of the app, job, session and printer to the log. It is called only
        /// from the PDL handler's OXPS and PDF branches.
        /// </summary>
        private void AddAppDetailsInLog(IPdlModificationArgsWrapper args)
        {
            string appName = args.Configuration.SourceAppDisplayName;
            string jobId = args.PrinterJob.JobId.ToString();
            string jobTitle = args.Configuration.JobTitle;
            string sessionId = args.Configuration.SessionId;
            string printerName = args.PrinterJob.Printer.PrinterName;
            string printerUri = args.PrinterJob.Printer.PrinterUri.AbsoluteUri;
            string inputContentType = args.SourceContent.ContentType; // This displays the input content type
            _log.I(() => $@"App name: {appName}");
            _log.I(() => $@" JobId: {jobId} SessionId:{sessionId}");
            _log.I(() => $@" Input content type: {inputContentType}");
            _log.I(() => $@" Job Title: {jobTitle}");
            _log.I(() => $@" PrinterName: {printerName}");
            _log.I(() => $@" PrinterUri: {printerUri}");
            // This checks whether pdf passthrough is supported by printer or not
            if (ApiInformation.IsMethodPresent("Windows.Devices.Printers.IppPrintDevice", nameof(IppPrintDevice.IsPdlPassthroughSupported)))
            {
                var isPdfPassthroughSupported = args.PrinterJob.Printer.IsPdlPassthroughSupported("application/pdf");
                _log.I(() => $@" Is PDF Passthrough Supported: {isPdfPassthroughSupported}");
            }
        }

        /// <summary>
        /// The static stopwatch is created once per process. Restart zeroes it and starts it again,
        /// so each job is timed from its own OnJobStarting.
        /// </summary>
        private void InitTimer()
        {
            if (_jobTimer == null)
            {
                _jobTimer = new Stopwatch();
            }
            _jobTimer.Restart();
        }

        /// <summary>
        /// Does nothing when the timer was never created or is already stopped, so repeated calls
        /// are harmless.
        /// </summary>
        private void StopTimer()
        {
            if (_jobTimer?.IsRunning ?? false)
            {
                _jobTimer.Stop();
            }
        }
    }
}
