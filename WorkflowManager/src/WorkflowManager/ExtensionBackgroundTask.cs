    /*
     * Implements the background task and session event handlers of a print support extension.
     * OnRun builds the shared helpers (logging, cached file access, XML, configuration, queue
     * paths, persistence) into fields. It makes sure a configuration file exists in local storage,
     * applies the configured logging settings, and takes a task deferral that
     * OnTaskInstanceCanceled later completes. Every handler reads those fields, so OnRun has to
     * run first. The capabilities-changed handler builds bidirectional feature readers and
     * capability feature handlers, runs file copying and the capabilities/resources update as
     * parallel tasks, and may then start an ICC download that is throttled per queue through a
     * persisted timestamp.
     */
    using Windows.ApplicationModel.Background;
    using Windows.Data.Xml.Dom;
    using Windows.Foundation;
    using Windows.Foundation.Metadata;
    using Windows.Graphics.Printing.PrintSupport;

    using PelbeVex;
    using PelbeVex.Interfaces;
    using PelbeVex.Wrappers;
    using PelbeVex.Wrappers.Interfaces;
    using PelbeVex.Helpers.Xml;
    using PelbeVex.Helpers.Xml.Interfaces;
    using RalbeTia;
    using BIDIManager;
    using BIDIManager.Interfaces;
    using PDCManager;
    using PDCManager.Interfaces;
    using PDCFeatureHandlers = PDCManager.PDCFeatureHandlers;
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using IXVEVO.PSA.PrintSchema.Namespaces;

namespace WorkflowManager
{
    /// <summary>
    /// Holds the helper objects that OnRun creates and the session handlers share. Nothing here
    /// guards against a handler firing before OnRun has filled the fields.
    /// </summary>
    public class ExtensionBackgroundTask : WorkflowManager.Interfaces.IExtensionBackgroundTask
    {
        /// <summary>
        /// OnRun creates the logger only when this field is still null, so an instance that is
        /// already set is kept and reconfigured.
        /// </summary>
        private IPSALogger _log;
        private IPathWrapper _path;
        private IFileSystemManager _fileMan;
        private IPackageWrapper _package;
        private IDirectoryWrapper _directory;
        private IStringWrapper _string;
        private IQueueHelper _queue;
        private ICommonUtil _commonUtil;
        /// <summary>
        /// Lower bound, in milliseconds, on how long the virtual printer handler runs before it
        /// completes its deferral. For example, a handler that finishes in 120 ms then waits 380 ms
        /// more.
        /// </summary>
        private int minimumHandlerDurationMs = 500;
        /// <summary>
        /// Taken at the end of OnRun and completed only in OnTaskInstanceCanceled, which keeps the
        /// background task alive between those two points.
        /// </summary>
        private BackgroundTaskDeferral _taskInstanceDeferral;
        private IPersistenceManager _persistenceManager;
        private IApplicationDataWrapper _appData;
        private ITaskWrapper _task;
        private IXmlManager _xmlManager;
        private IConfigManager _configManager;
        /// <summary>
        /// In-memory time of the last ICC sync call. CallIccSyncService overwrites it with the
        /// persisted value when one can be parsed. Otherwise the value from an earlier call in this
        /// instance still applies.
        /// </summary>
        private DateTime? _lastIccSyncCallTime = null;
        private IDateTimeWrapper _dateTime;
        private IWebClientWrapper _webClient;
        private IIppAttributesPersistance _ippAttributesPersistance;

        public void OnRun(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                Stopwatch stopwatchOnpld = new Stopwatch();
                stopwatchOnpld.Start();
                // The logger is created before anything else, so a failure in any later setup step
                // can still be written out by the catch block.
                if (_log == null)
                {
                    _log = new WELRATIXLogger("PSA");
                }

                // A fixed "error" level applies until the configuration is read further down.
                // During setup only errors are logged, and the informational messages stay off.
                _log.SetLogLevel("error");
                _log.EnableLogs(true);

                _path = new PathWrapper();
                IFileWrapper fileWrapper = new FileWrapper();
                IFileCache fileCache = new FileCache(fileWrapper, _log);
                _string = new StringWrapper();
                // File reads and writes go through a cache layered over the plain file wrapper,
                // using UTF-8 text encoding.
                _fileMan = new CachedFileSystemManager(
                    fileWrapper,
                    fileCache,
                    System.Text.Encoding.UTF8);

                IXElementWrapper xElementWrapper = new XElementWrapper();
                // The factory is constructed here because XmlManager needs it. It is initialized
                // later, once CommonUtil exists, since Initialize takes that object.
                IXmlWrapperFactory xmlWrapperFactory = new XmlWrapperFactory(new PrintXmlHelper());

                _xmlManager = new XmlManager(_fileMan, _log, xElementWrapper, _path, xmlWrapperFactory);
                IStorageFileWrapper _ssf = new StorageFileWrapper();
                // Application data, package and queue helpers are created only when missing, so
                // instances that are already set survive a rerun. The other helpers are replaced
                // on every run.
                if (_appData == null)
                {
                    _appData = new ApplicationDataWrapper();
                }

                if (_package == null)
                {
                    _package = new PackageWrapper();
                }

                _directory = new DirectoryWrapper();
                IStorageFolderWrapper storageFolderWrapper = new StorageFolderWrapper();
                IDeviceInformationWrapper deviceInformationWrapper = new DeviceInformationWrapper();
                _task = new TaskWrapper();
                if (_queue == null)
                {
                    _queue = new QueueHelper(
                   _string,
                   _path,
                   _appData,
                   deviceInformationWrapper,
                   _task,
                   _directory);
                }

                IXmlDocumentWrapper xmlDocumentWrapper = new XmlDocumentWrapper();
                IDoubleWrapper doubleWrapper = new DoubleWrapper();
                // The configuration manager depends on the XML manager and the cached file manager
                // built above, so it has to come after them.
                _configManager = new ConfigManager(_log, _path, _fileMan, _appData, _string, _xmlManager, doubleWrapper);

                _commonUtil = new CommonUtil(
                         _log,
                         _path,
                         _fileMan,
                         _ssf,
                         xElementWrapper,
                         _appData,
                         _package,
                         _directory,
                         storageFolderWrapper,
                         _string,
                         _queue,
                         _xmlManager,
                         xmlDocumentWrapper,
                         fileWrapper,
                         _configManager);

                // The persistence manager shares the same queue helper and XML manager as
                // CommonUtil, so both resolve per-queue paths the same way.
                _persistenceManager = new PersistenceManager(
                    _fileMan,
                    _path,
                    _queue,
                    _log,
                    _string,
                    _appData,
                    _directory,
                    _xmlManager);

                _dateTime = new DateTimeWrapper();
                _webClient = new WebClientWrapper(new System.Net.Http.HttpClient());

                var _jsonSerializerWrapper = new JsonSerializerWrapper();
                _ippAttributesPersistance = new IppAttributesPersistance(_jsonSerializerWrapper, _fileMan, _log, _string, _path, _queue);

                // Has to follow the CommonUtil construction, because that object is passed in
                // here.
                xmlWrapperFactory.Initialize(new PDCManager.XmlUtility(), _commonUtil, _log, _string);

                // When AppConfig.xml is missing from the local folder, the copy is awaited
                // synchronously. It has therefore finished before GetConfigValues is called below.
                if (!_fileMan.Exists(_path.Combine(_appData.GetCurrentLocalFolderPath(), "AppConfig.xml")))
                {
                    _commonUtil.CopyConfigurationFile().Wait();
                }

                // The fixed "error" level is swapped for the configured log level and enable flag.
                IDriverConfig driverConfig = _configManager.GetConfigValues();
                _log.SetLogLevel(driverConfig.LogLevel);
                _log.EnableLogs(driverConfig.IsLogEnabled);

                // The deferral is obtained only after setup succeeds. If an earlier step throws,
                // the catch block runs and no deferral is held.
                _taskInstanceDeferral = taskInstance.GetDeferral();
                _log.I(() => "PrintSupportExtension- Background Task Run Started");
                _log.I(() => "PrintSupportExtension- Background Task Run Installed path= " + _package.GetCurrentInstalledLocationPath());
                _log.I(() => "PSA app storage location : " + _appData.GetCurrentLocalFolderPath());
                _log.I(() => "PSA Installed  source file path: " + _package.GetCurrentInstalledLocationPath());
                _log.I(() => "PrintSupportExtension- Background Task Run End");
                stopwatchOnpld.Stop();

                _log.I(() => "PrintSupportExtensionBackGroundTask Run() execution time taken: " + stopwatchOnpld.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                // The null-conditional call covers an exception raised before _log was assigned.
                _log?.E(e.Message, e);
            }
        }

        public void OnTaskInstanceCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            // Each handler re-reads the configuration and reapplies the log settings, so a changed
            // configuration takes effect without running OnRun again.
            IDriverConfig config = _configManager.GetConfigValues();
            _log.SetLogLevel(config.LogLevel);
            _log.EnableLogs(config.IsLogEnabled);
            _log.I(() => "OnTaskInstanceCanceled() Started, Reason: " + reason.ToString() + " - Sender: " + sender);
            // The deferral is null when OnRun failed before taking it, and the null-conditional
            // call then skips completion.
            _taskInstanceDeferral?.Complete();
            _log.I(() => "OnTaskInstanceCanceled() Ended");
        }

        /// <summary>
        ///   This handler is called whenever a new draft print ticket is about to be validated.
        /// </summary>
        public void OnSessionPrintTicketValidationRequested(IPrintSupportExtensionSessionWrapper sender, ITicketValidationArgsWrapper args)
        {
            // The deferral is taken before the try block and completed after the catch. Validation
            // is therefore reported finished whether or not an exception occurs.
            Deferral deferral = args.GetDeferral();

            try
            {
                IDriverConfig driverConfig = _configManager.GetConfigValues();
                _log.SetLogLevel(driverConfig.LogLevel);
                _log.EnableLogs(driverConfig.IsLogEnabled);
                _log.I(() => "OnSessionPrintTicketValidationRequested() Started");
                Stopwatch stopwatchOnpld = new Stopwatch();
                stopwatchOnpld.Start();
                // The device capabilities are refreshed, and then the ticket is always reported as
                // resolved. This handler does not inspect or alter the ticket itself.
                sender.Printer.RefreshPrintDeviceCapabilities();
                args.SetPrintTicketValidationStatus(WorkflowPrintTicketValidationStatus.Resolved);
                stopwatchOnpld.Stop();
                _log.I(() => "OnSessionPrintTicketValidationRequested() execution time taken: " + stopwatchOnpld.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }

            deferral.Complete();

            _log.I(() => "OnSessionPrintTicketValidationRequested() Ended");
        }

        public void OnSessionPrintDeviceCapabilitiesChanged(IPrintSupportExtensionSessionWrapper sender, ICapabilitiesChangedArgsWrapper args)
        {
            Stopwatch stopwatchOnpld = new Stopwatch();
            stopwatchOnpld.Start();
            Deferral deferral = args.GetDeferral();
            try
            {
                IDriverConfig configValues = _configManager.GetConfigValues();
                _log.SetLogLevel(configValues.LogLevel);
                _log.EnableLogs(configValues.IsLogEnabled);
                _log.I(() => "OnSessionPrintDeviceCapabilitiesChanged() Started");

                // Checks for UniversalApiContract version 15. The result is captured once here and
                // used inside task3 to decide whether resources are updated and a refresh policy
                // is set.
                bool isDeviceContract_1_Present = Windows.Foundation.Metadata.ApiInformation.IsApiContractPresent("Windows.Foundation.UniversalApiContract", 15);

                // Makes sure Presets.xml exists in the queue's folder. If the path lookup returns
                // an empty string, it is retried once; if the second try is also empty, the copy
                // is skipped.
                var task1 = _task.Run(async () =>
                {
                    string dpbPath = _queue.GetQPBPath(sender.Printer.PrinterName);
                    // Only an exact empty string triggers the retry; a null path falls through to
                    // the combine below.
                    if (dpbPath == string.Empty)
                    {
                        _log.I(() => "QPB Path is empty. Retrying");
                        dpbPath = _queue.GetQPBPath(sender.Printer.PrinterName);

                        if (dpbPath == string.Empty)
                        {
                            _log.I(() => "QPB Path is empty.");
                            return;
                        }
                    }

                    string presetFile = _path.Combine(dpbPath, "Presets.xml");
                    if (!_fileMan.Exists(presetFile))
                    {
                        await _commonUtil.CopyPresetFile(sender.Printer.PrinterName);
                    }

                    return;
                });

                // Makes sure constraints.xml exists under the queue's device property bag path and
                // copies it in when absent. The printer name is read with null-conditional access.
                var task2 = _task.Run(async () =>
                {
                    string dpbPath = _path.Combine(_queue.GetDPBPath(sender?.Printer?.PrinterName), "constraints.xml");
                    if (!_fileMan.Exists(dpbPath))
                    {
                        await _commonUtil.CopyConstraintFileAsync(sender?.Printer?.PrinterName);
                    }

                    return;
                });

                // Initializing BIDIManager
                IXmlUtility xmlUtiliy = new PDCManager.XmlUtility();
                BIDIManager.Interfaces.IFeatureValueChecker featureValueChecker = new BIDIManager.Features.FeatureValueChecker();
                // Every bidirectional feature reader the BIDI manager will use. Most of them share
                // one value checker, and JobCreationAttributes is bound to this printer's name and
                // the IPP attribute persistence.
                IList<BIDIManager.Interfaces.IBIDIFeature> bidiFeatures = new List<BIDIManager.Interfaces.IBIDIFeature>
                {
                    new BIDIManager.Features.RGBProfiles(featureValueChecker)
                    , new BIDIManager.Features.PrintQuality(featureValueChecker,
                        FeatureMapper.HpPrintQualityMode_Map,
                        FeatureMapper.HpPQ_Type_Mode_Map,
                        FeatureMapper.HpPrintQualityDisplay_Map)
                    , new BIDIManager.Features.MediaType(featureValueChecker)
                    , new BIDIManager.Features.DocumentFormat(featureValueChecker)
                    , new BIDIManager.Features.PrinterDeviceId(featureValueChecker)
                    , new BIDIManager.Features.FirmwareVersion(featureValueChecker)
                    , new BIDIManager.Features.OutputBin(featureValueChecker, FeatureMapper.optionOutputBimMap, FeatureMapper.optionOutputBimDeliveryMap)
                    , new BIDIManager.Features.MediaSizeDimensions(featureValueChecker,_string,_log)
                    , new BIDIManager.Features.MediaSource(featureValueChecker)
                    , new BIDIManager.Features.DevicePropertyBag(featureValueChecker, _webClient, _path, _fileMan, _string, _package, _log)
                    , new BIDIManager.Features.PrinterResolution(featureValueChecker)
                    , new BIDIManager.Features.Margins(featureValueChecker)
                    , new BIDIManager.Features.PrinterStringsLocalizations(featureValueChecker)
                    , new BIDIManager.Features.FoldingStyles(featureValueChecker)
                    , new BIDIManager.Features.JobStorage()
                    , new BIDIManager.Features.AccountId()
                    , new BIDIManager.Features.Alignment(featureValueChecker, _log)
                    , new BIDIManager.Features.PdfPassthrough(featureValueChecker, _log)
                    , new BIDIManager.Features.CMYKProfiles(featureValueChecker)
                    , new BIDIManager.Features.PantoneEmulation(featureValueChecker)
                    , new BIDIManager.Features.PrintRenderingIntent(featureValueChecker)
                    , new BIDIManager.Features.CopiesAndCollate(featureValueChecker, _log)
                    , new BIDIManager.Features.FinishingTemplate(featureValueChecker)
                    , new BIDIManager.Features.JobCreationAttributes(_ippAttributesPersistance, sender.Printer.PrinterName)
                };
                // The IPP attribute dumper is passed into the BIDI manager together with the
                // feature list above.
                var attributeDumper = new IppAttributeValueDumper(_log, _directory, _string, _path, _fileMan);
                IBIDIManager bidiManager = new BIDIManager.BIDIManager(
                    _log,
                    bidiFeatures,
                    attributeDumper,
                    _appData,
                    _path,
                    _string,
                    _task);

                // The BIDI manager is bound to this printer before the capabilities update in
                // task3 uses it through pdcrModifier.
                bidiManager.Initialize(sender.Printer);

                // Getting existing PDC (replaced by the PDC returned after PDC modification)
                XmlDocument pdc = args.GetCurrentPrintDeviceCapabilities();
                // Persistence for this printer is built before the resources data and the handlers
                // below read feature nodes from it.
                _persistenceManager.Build(sender.Printer.PrinterName);

                // Initializing PDCManager
                IPDRData pdrdata = new PDRData(_log, _persistenceManager, _xmlManager);
                // Combines the persisted resources data with the BIDI manager. Dumping follows the
                // configured flag.
                IPDCRManager pdcrModifier = new PDCRManager(
                    pdrdata,
                    bidiManager,
                    _log,
                    configValues.IsDumpEnabled);

                IDevicePropertyBagMapHandler devicePropertyBagMapHandler = new DevicePropertyBagMapHandler(_string, _log);

                // Translations are resolved from the local language, through culture and
                // globalization preference wrappers, with web access available through the shared
                // web client.
                IIppTranslationsManager ippTranslationsManager = new IppTranslationsManager(
                    new LocalLanguageProvider(_log, _string, new CultureInfoWrapper(), new GlobalizationPreferencesWrapper()), _log, _webClient, _string);

                DevicePropertyBagConverter devicePropertyBagConverter = new DevicePropertyBagConverter(
                            _log, _path, _package, _fileMan, _directory, _string, devicePropertyBagMapHandler, _xmlManager);

                // Each call creates a new capabilities wrapper, so each handler that calls it gets
                // its own instance rather than a shared one.
                Func<IXmlPrintDeviceCapabilitiesWrapper> createIppPDCW = () =>
                      new XmlPrintDeviceCapabilitiesWrapper(xmlUtiliy, _commonUtil, _log, _string);

                // The capability feature handlers that PdcHandler applies to the current
                // capabilities document.
                var handlers = new List<IPDCFeatureHandler>
                {
                    new PDLHandler(_log, _commonUtil, devicePropertyBagConverter, _persistenceManager),
                    new MediaSizeHandler(_log, createIppPDCW(), _string),
                    new UserMarginHandler(_log, _xmlManager),
                    new PDCFeatureHandlers.MediaSourceHandler(_log, _xmlManager, ippTranslationsManager, _string),
                    new PDCFeatureHandlers.MediaTypeHandler(_commonUtil, _log, _xmlManager),
                    new PDCFeatureHandlers.OutputBinHandler(_log, _commonUtil, _string, _xmlManager, _persistenceManager),
                    new PrintQualityHandler(_log, _commonUtil, xmlUtiliy, _xmlManager),
                    new PDCFeatureHandlers.JobBidiValuesHandler(_log, _string, _xmlManager),
                    new CustomMediaSizeHandler(_log, _commonUtil, createIppPDCW(),new XmlDevicePropertyBagWrapper()),
                    new PDCFeatureHandlers.PageScalingHandler(_log, _xmlManager),
                    new PDCFeatureHandlers.FinishingTemplatesHandler(_log, createIppPDCW()),
                    new MissingFeatureHandler(_log, _commonUtil, _fileMan),
                    new PDCFeatureHandlers.PageScalingTargetMedia(_log, _commonUtil, _xmlManager),
                    new PDCFeatureHandlers.RGBProfileHandler(_log, _commonUtil, xmlUtiliy),
                    new PDCFeatureHandlers.JobConstraintsHandler(_log, _queue, _fileMan, createIppPDCW(), _path, new XmlDriverConstraintsWrapper(_string), _task),
                    new PDCFeatureHandlers.JobPageOrderFeatureHandler(_log, createIppPDCW()),
                    new PDCFeatureHandlers.JobStorageHandler(createIppPDCW()),
                    new PDCFeatureHandlers.AccountIdHandler(createIppPDCW()),
                    new PDCFeatureHandlers.AlignmentIppHandler(createIppPDCW()),
                    new PDCFeatureHandlers.NonIppFeatureHandler(_log, xmlUtiliy, _commonUtil, devicePropertyBagMapHandler),
                    new PDCFeatureHandlers.PageOutputColor(_commonUtil, _xmlManager),
                    new PDCFeatureHandlers.JobFolderStyleHandler(_log, createIppPDCW(), ippTranslationsManager),
                    new PDCFeatureHandlers.ColorManagementHandler(_log, _commonUtil, xmlUtiliy),
                    new PDCFeatureHandlers.DocumentCollateHandler(createIppPDCW()),
                    new PDCFeatureHandlers.JobMarginsLayoutHandler(_log, _commonUtil, _xmlManager, _string, createIppPDCW()),
                    new PDCFeatureHandlers.FirmwareVersionHandler(_log, _string, _persistenceManager),
                    new DefaultTicketModifier(_log, _commonUtil, _queue, _fileMan, new XmlPrintTicketWrapper(), _path, _package, _string),
                    new PDCFeatureHandlers.CMYKProfileHandler(_log, _commonUtil, xmlUtiliy),
                    new PDCFeatureHandlers.PantoneEmulationHandler(_log, _commonUtil, xmlUtiliy),
                    new PDCFeatureHandlers.PrintRenderingIntentHandler(_log, _commonUtil, xmlUtiliy),
                    new PDCFeatureHandlers.ColorAdjustmentsHandler(_string, createIppPDCW(), _log),
                    new PDCFeatureHandlers.PdfPassthroughActivatedHandler(_log, createIppPDCW())
                };

                // PdcHandler is given the same pdc document that task3 later hands back to the
                // system, so the changes it makes end up in that document.
                PdcHandler pdcHandler = new PdcHandler(
                    pdc,
                    _commonUtil,
                    _log,
                    handlers,
                    configValues.IsDumpEnabled,
                    _xmlManager);

                // Runs alongside the two file-copy tasks. It updates capabilities, sets the PDF
                // passthrough content types, and, when the contract is present, updates resources
                // and the refresh policy.
                var task3 = _task.Run(() =>
                {
                    bool isPassthroughDeviceSupported;

                    // Modify PDC and update
                    if (pdcrModifier.UpdatePDCData(pdcHandler, sender.Printer.PrinterName, out isPassthroughDeviceSupported))
                    {
                        _log.I(() => "Before call to UpdatePrintDeviceCapabilities");
                        args.UpdatePrintDeviceCapabilities(pdc);
                        _log.I(() => "After call to UpdatePrintDeviceCapabilities");
                    }

                    // The passthrough method is looked up at runtime, because the platform may not
                    // provide it. Without it, only a log line is written.
                    if (ApiInformation.IsMethodPresent("Windows.Graphics.Printing.PrintSupport.PrintSupportPrintDeviceCapabilitiesChangedEventArgs", "SetSupportedPdlPassthroughContentTypes"))
                    {
                        // Passthrough counts as enabled unless the persisted node's text equals
                        // the Disabled name. A missing node gives null, which is not equal, so it
                        // counts as enabled.
                        bool isPdfPassthroughPathEnabled = _persistenceManager.GetFeaturePersistenceNode(sender.Printer.PrinterName, IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated.LocalName)?.InnerText != IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.Disabled.LocalName;
                        if (isPassthroughDeviceSupported)
                        {
                            // When the device supports passthrough and the user enables it, PDF is
                            // advertised. When the user disables it, an empty list is passed so no
                            // passthrough type is advertised.
                            if (isPdfPassthroughPathEnabled)
                            {
                                var supportedPdfPassthroughContentTypes = new List<string>() { "application/pdf" };
                                args.SetSupportedPdlPassthroughContentTypes(supportedPdfPassthroughContentTypes);
                                _log.I("Called SetSupportedPdlPassthroughContentTypes application/pdf");
                            }
                            else
                            {
                                args.SetSupportedPdlPassthroughContentTypes(new List<string>());
                                _log.I("Passthrough path disabled in the UI");
                            }
                        }
                        else
                        {
                            _log.I("PDF passthrough is not supported");
                        }
                    }
                    else
                    {
                        _log.I("Windows.Graphics.Printing.PrintSupport.PrintSupportPrintDeviceCapabilitiesChangedEventArgs.SetSupportedPdlPassthroughContentTypes method is not present");
                    }

                    // The resources update and the periodic refresh policy both depend on the
                    // contract check made before the tasks started.
                    if (isDeviceContract_1_Present)
                    {
                        _log.I(() => "Before call to PDR Resource Update");

                        XmlDocument pdr = args.GetCurrentPrintDeviceResources();
                        string resourceLanguage = args.ResourceLanguage;
                        // The current resources are handed back only when UpdatePDRData reports a
                        // change for the requested resource language.
                        if (pdcrModifier.UpdatePDRData(pdr, resourceLanguage, sender.Printer.PrinterName))
                        {
                            args.UpdatePrintDeviceResources(pdr);
                        }

                        _log.I(() => "After call to PDR Resource Update");

                        // Refresh interval in seconds from configuration. For example, a
                        // PDC_Timeout of 3600 requests a refresh every hour.
                        args.SetPrintDeviceCapabilitiesUpdatePolicy(
                            PrintSupportPrintDeviceCapabilitiesUpdatePolicy.CreatePeriodicRefresh(
                                TimeSpan.FromSeconds(configValues.PDC_Timeout)));
                    }
                });

                // All three tasks have to finish before the device property bag is read for the
                // ICC sync step.
                _task.WaitAll(new[] { task1, task2, task3 });

                // The device property bag is read under this fixed key, and its Platform feature
                // is extracted. The model name comes from the converter after that call.
                var dpb = devicePropertyBagConverter.GetDPB("PCL3GUIBERT");
                var dpbXMLW = _xmlManager.ParseXml<IXmlDevicePropertyBagWrapper>(dpb.InnerXml);
                var printerPlatform = dpbXMLW.GetFeatureValue("Platform");
                var modelName = devicePropertyBagConverter.ModelName;

                // The ICC sync starts only when both the model name and the platform were found.
                if (modelName != null && printerPlatform != null)
                {
                    CallIccSyncService(modelName, sender.Printer.PrinterUri, printerPlatform, sender.Printer.PrinterName);
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            // The deferral is completed after the catch block, so it is completed even when an
            // exception was thrown.
            deferral.Complete();

            _log.I(() => "OnSessionPrintDeviceCapabilitiesChanged() Ended, execution time=" + stopwatchOnpld.ElapsedMilliseconds);
        }

        /// <summary>
        /// For a virtual printer, the current capabilities and resources are handed back unchanged,
        /// and a periodic refresh policy is set. The handler is then padded to a minimum duration
        /// before completing.
        /// </summary>
        public void OnSessionVirtualPrinterPrintDeviceCapabilitiesChanged(IPrintSupportExtensionSessionWrapper sender, ICapabilitiesChangedArgsWrapper args)
        {
            Stopwatch stopwatchOnpld = new Stopwatch();
            stopwatchOnpld.Start();
            Deferral deferral = args.GetDeferral();
            int elapsedMs;
            try
            {
                _log.I(() => "OnSessionVirtualPrinterPrintDeviceCapabilitiesChanged() Started");
                XmlDocument pdc = args.GetCurrentPrintDeviceCapabilities();
                XmlDocument pdr = args.GetCurrentPrintDeviceResources();
                args.UpdatePrintDeviceCapabilities(pdc);
                args.UpdatePrintDeviceResources(pdr);

                // We set an update policy so that print device capabilities are refreshed periodically while the
                // workflow is active.
                var config = _configManager?.GetConfigValues();
                // The configuration manager is null if OnRun did not set it. In that case no
                // refresh policy is set.
                if (config != null)
                {
                    var updatePolicy = PrintSupportPrintDeviceCapabilitiesUpdatePolicy.CreatePeriodicRefresh(
                       TimeSpan.FromSeconds(config.PDC_Timeout));
                    args.SetPrintDeviceCapabilitiesUpdatePolicy(updatePolicy);
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }

            // Despite its name, elapsedMs holds the time remaining to reach the minimum duration.
            // For example, 500 − 120 gives 380 ms to wait, while a run of 700 ms gives −200 and no
            // wait.
            elapsedMs = minimumHandlerDurationMs - (int)stopwatchOnpld.ElapsedMilliseconds;
            if (elapsedMs > 0)
            {
                _task.Delay(elapsedMs).Wait();
            }

            // The deferral is completed only after the padding delay.
            deferral.Complete();

            _log.I(() => "OnSessionVirtualPrinterPrintDeviceCapabilitiesChanged() Ended, execution time=" + stopwatchOnpld.ElapsedMilliseconds);
        }

        /// <summary>
        /// Starts an ICC download for the printer at most once every 15 minutes per queue. The last
        /// call time is kept in a persistence node named "IccCallTime", in its Time attribute.
        /// </summary>
        public void CallIccSyncService(string modelName, Uri printerUri, string printerPlatform, string queueName)
        {
            var persistenceCacheWrapper = _persistenceManager.GetPersistenceCacheWrapper(queueName);
            var persistenceCacheNodeWrapper = persistenceCacheWrapper.CreateOrGetPersistenceNode("IccCallTime");
            // The persisted time is parsed only when the attribute is present and non-empty.
            // Otherwise the in-memory value is used.
            if (persistenceCacheNodeWrapper.GetAttribute("Time") != null && persistenceCacheNodeWrapper.GetAttribute("Time") != string.Empty)
            {
                try
                {
                    // A parse failure is only logged, and the previous in-memory value is kept.
                    _lastIccSyncCallTime = _dateTime.Parse(persistenceCacheNodeWrapper.GetAttribute("Time"));
                }
                catch (Exception ex)
                {
                    _log.I(() => ex.Message);
                }
            }

            // With a last call 14 minutes ago, the call is skipped. At 15 minutes or more, or with
            // no recorded time, the download starts.
            if (_lastIccSyncCallTime.HasValue && (_dateTime.Now - _lastIccSyncCallTime.Value) < TimeSpan.FromMinutes(15))
            {
                _log.I(() => "IccSyncService call skipped: last call was within 15 minutes.");
                return;
            }

            // The sync service executable is located relative to the package's installed location.
            IccSyncService.Services.IccService.StartICCDownload(modelName, printerUri.ToString(), printerPlatform, _path.Combine(_package.GetCurrentInstalledLocationPath(), "PelbeVex/IccSyncService/IccSyncService"));

            // The node is cleared before the new Time attribute is added, and the cache XML is
            // saved for this queue. The next call then sees the new time.
            _lastIccSyncCallTime = _dateTime.Now;
            persistenceCacheNodeWrapper.ClearNode();
            persistenceCacheNodeWrapper.AddAttribute("Time", _lastIccSyncCallTime.ToString());
            _persistenceManager.Save(queueName, persistenceCacheWrapper.Xml);
        }
    }
}
