/*
 * Drives a print support settings window from activation to saving a print ticket. The constructor
 * stores the injected services, wraps the activation arguments in a session wrapper and hooks the
 * window events. Once the content has loaded, Initialize is queued a single time on the
 * dispatcher. It reads the configuration, then builds the printer ticket and capabilities, the
 * property bags and a shared event-args model. PSAInitialize then builds the models and view
 * models and wires them into the main page. The OK command reads the view models back through the
 * print ticket maker and writes the result into the shared model and the session before closing.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures;
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.DCALib.View.Converters;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
using IXVEVO.PSA.V4.DCALib.ViewModel.SpecialConstraints;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.PropertyBags;
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using RalbeTia;
using PelbeVex;
using PelbeVex.Helpers;
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Windows.Graphics.Printing.PrintSupport;

namespace IXVEVO.PSA.V4.DCALib
{
    public sealed partial class VirtualPrinterSettingsWindow : Window
    {
        /// <summary>
        /// Starts with the "error" level set in the constructor; Initialize later switches it to
        /// the configured level and enabled flag.
        /// </summary>
        private readonly IPSALogger _log;
        private readonly IPathWrapper _path;
        private readonly IFileSystemManager _fileMan;
        private readonly IStringWrapper _string;
        private readonly ICommonUtil _commonUtil;

        /// <summary>
        /// Built once in the constructor from the activation arguments; it supplies the parent
        /// window handle, the source app details, the incoming print ticket and the printer name
        /// used throughout.
        /// </summary>
        private readonly ISettingsUISessionWrapper _settings; 
        private readonly IApplicationDataWrapper _appdata;
        private readonly IClickNetComService _clickNetComService;
        private readonly ICurrentWindowWrapper _currentWindowWrapper;
        
        /// <summary>
        /// Raw activation arguments, also read directly by CustomMediaSizeFeature for the session's
        /// printer name.
        /// </summary>
        private readonly PrintSupportSettingsActivatedEventArgs _psaActivatedContext;
        private IUnitsHelper _unitsHelper;
        private readonly IVersionWrapper _version;
        private readonly IQueueHelper _queue;

        private readonly IXmlManager _xmlManager;
        private readonly IXElementWrapper _xElement;
        private readonly IDirectoryWrapper _directoryWrapper;
        /// <summary>
        /// Created in Initialize with a per-run folder; every later ticket logging call depends on
        /// it, so it must exist before PrintSupportAppEvent runs.
        /// </summary>
        private IPrintSchemaTicketLogger _logPrintSchema;
        /// <summary>
        /// Shared model built by PrintSupportAppEvent and passed to every Initialize call in
        /// PSAInitialize; the OK handler writes the final ticket into it and reads its PrintTicket
        /// and Session.
        /// </summary>
        private IPrinterExtensionEventArgsBase _iPrinterExtensionEventArgsModel;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IPackageWrapper _package;
        /// <summary>
        /// Created in PSAInitialize and used by the OK handler to turn the current view model state
        /// into a ticket element.
        /// </summary>
        private IPrintTicketMaker _printTicketMaker;
        private readonly IStorageFolderWrapper _storageFolder;
        private readonly IDateTimeWrapper _dateTimeWrapper;
        private readonly ICultureInfoWrapper _cultureInfo;
        private readonly IConvertWrapper _convert;
        private readonly IPersistenceManager _persistenceManager;
        private readonly IPrintXmlHelper _printXmlHelper;
        /// <summary>
        /// Created in Initialize; its GetCurrentTime output prefixes the timing log lines of all
        /// later steps.
        /// </summary>
        private IPerformanceMeasurement _performanceMeasurement;
        private readonly IConfigManager _configManager;

        /// <summary>
        /// Assigned in PSAInitialize, bound as the page DataContext in SetMainWindowDataContext,
        /// and scanned by IsValidAllComponent.
        /// </summary>
        private IMainWindowViewModel _mainWindowViewModel;

        private IEnumExtension _enumExtension;
        private IRegexWrapper _regex;
        private IEncodingWrapper _encoding;
        private IMathWrapper _math;
        private IPtPersistenceWorkarounds _ptWorks;
        private ICompositionModel _compositionModel;
        private IUsbDeviceHelper _usbDeviceHelper;
        private IInt32Wrapper _int;
        private ICallingApplicationHelper _callingApplicationHelper;
        private IDriverConfig _driverConfig;
        /// <summary>
        /// Captured at the start of Initialize and used to name the print schema log folder.
        /// </summary>
        private DateTime _appStartedTime;
        /// <summary>
        /// Guards ContentOnLoaded so a repeated Loaded event does not queue Initialize a second
        /// time.
        /// </summary>
        private bool _initialized = false;
        private IPopupManager _popupManager;

        /// <summary>
        /// Points to the most recently constructed window; it is set in the constructor before any
        /// initialization runs.
        /// </summary>
        public static VirtualPrinterSettingsWindow Current { get; private set; }
        /// <summary>
        /// Null until SetMainWindowDataContext navigates a frame to the main page.
        /// </summary>
        public VirtualPrinterMainPage MainPageView { get; private set; }

        public string AppName = string.Empty;

        /// <summary>
        /// Only stores dependencies and wires events here; the heavier work is deferred to
        /// Initialize so that it runs after the content has loaded.
        /// </summary>
        public VirtualPrinterSettingsWindow(
            PrintSupportSettingsActivatedEventArgs printSupportSettingsActivatedEventArgs,
            IPSALogger log,
            IPathWrapper path,
            IFileSystemManager fileMan,
            IStringWrapper s,
            ICommonUtil commonUtil,
            IApplicationDataWrapper appdata,
            IClickNetComService clickNetComService,
            ICurrentWindowWrapper currentWindowWrapper,
            IVersionWrapper version,
            IQueueHelper queue,
            IXmlManager xmlManager,
            IXElementWrapper xElement,
            IDirectoryWrapper directoryWrapper,
            IGPDStringDictionary gpdStringDictionary,
            IPackageWrapper package,
            IStorageFolderWrapper storageFolder,
            IDateTimeWrapper dateTimeWrapper,
            ICultureInfoWrapper cultureInfo,
            IConvertWrapper convert,
            IPersistenceManager persistenceManager,
            IPrintXmlHelper printXmlHelper,
            IConfigManager configManager)
        {
            _log = log;
            _path = path;
            _fileMan = fileMan;
            _string = s;
            _commonUtil = commonUtil;
            _appdata = appdata;
            _clickNetComService = clickNetComService;
            _currentWindowWrapper = currentWindowWrapper;
            _version = version;
            _queue = queue;
            _xmlManager = xmlManager;
            _xElement = xElement;
            _directoryWrapper = directoryWrapper;
            _gpdStringDictionary = gpdStringDictionary;
            _package = package;
            _storageFolder = storageFolder;
            _dateTimeWrapper = dateTimeWrapper;
            _cultureInfo = cultureInfo;
            _convert = convert;
            _persistenceManager = persistenceManager;
            _printXmlHelper = printXmlHelper;
            _configManager = configManager;
            // Logging defaults to error level until the driver configuration is read in
            // Initialize.
            _log.SetLogLevel("error");
            _log.EnableLogs(true);

            _psaActivatedContext = printSupportSettingsActivatedEventArgs;
            // Must run before the Content check below, because Content is created by the XAML
            // initialization.
            InitializeComponent();

            // Created after InitializeComponent, so any event handler that reads the settings
            // wrapper sees it already assigned.
            _settings = new SettingsUISessionWrapper(_psaActivatedContext, new IppPrintDeviceWrapper(), _log);

            // The icon path is resolved against the application base directory rather than the
            // current working directory.
            string appIconPath = _path.Combine(AppContext.BaseDirectory, "IXVEVO.PSA.V4.DCALib\\Asset\\Image\\co_shell_header_logo_img.png");
            Current = this;
            AppName = "IXVEVO Click Print Connector";
            Title = AppName;

            AppWindow.SetIcon(appIconPath);

            Activated += OnActivated;
            Closed += OnClosed;

            // Initialization is hooked only when the root content is a FrameworkElement; with any
            // other content the Loaded handler is never attached and Initialize never runs.
            if (Content is FrameworkElement content)
            {
                content.Loaded += ContentOnLoaded;
            }
        }

        /// <summary>
        /// Defers Initialize to the dispatcher at low priority, so the loaded content finishes its
        /// own processing first.
        /// </summary>
        private void ContentOnLoaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            if (_settings != null &&!_initialized)
            {
                _currentWindowWrapper.DispatcherQueue.TryEnqueue(
                    DispatcherQueuePriority.Low, Initialize);
                // The flag is set whatever TryEnqueue returns, so a rejected enqueue is not
                // retried on a later Loaded event.
                _initialized = true;
            }
        }

        /// <summary>
        /// Performs the synchronous setup that must precede building the ticket. It fills in the
        /// helper wrappers, makes sure a configuration file exists, applies its logging settings,
        /// creates the ticket logger and timer, and then hands off to PrintSupportAppEvent.
        /// </summary>
        private void Initialize()
        {

            _appStartedTime = _dateTimeWrapper.Now;

            _encoding = new EncodingWrapper();
            _math = new MathWrapper();
            // The units helper is built on the math wrapper just created, so these two lines keep
            // their order.
            _unitsHelper = new Shared.Util.UnitsHelper(_math);
            _regex = new RegexWrapper();
            _usbDeviceHelper = new UsbDeviceHelper(_log);
           
            // When AppConfig.xml is missing from the local app data folder, the default file is
            // copied first; Wait blocks until the copy completes so that GetConfigValues reads a
            // file that exists.
            if (!_fileMan.Exists(_path.Combine(_appdata.GetCurrentLocalFolderPath(), "AppConfig.xml")))
            {
                _commonUtil.CopyConfigurationFile().Wait();
            }

            _driverConfig = _configManager.GetConfigValues();

            // Replaces the constructor's error-only logging with the configured level and enabled
            // state.
            _log.SetLogLevel(_driverConfig.LogLevel);
            _log.EnableLogs(_driverConfig.IsLogEnabled);

            _log.I("Virtual Printer Settings Window Initialized");
            // Falls back to the text "Not found" when the source app version is null, empty or
            // whitespace.
            _log.I("Source App: " + _settings.SourceAppDisplayName + " Version: " + (!_string.IsNullOrWhiteSpace(_settings.SourceAppVersion) ? _settings.SourceAppVersion : "Not found"));
            // Each run logs its tickets into its own subfolder of the log temp directory, named by
            // the start time to the second, so two runs inside the same second share a folder.
            _logPrintSchema = new PrintSchemaTicketLogger(
                _path.Combine(_log.TempDirectory, _appStartedTime.ToString("yyyyMMdd-HHmmss")),
                 _log.IsLogEnabled,
                _string,
                _directoryWrapper,
                _path);

           _performanceMeasurement = new PerformanceMeasurement(_string);
            // The string dictionary is initialized here, before the features in
            // PrintSupportAppEvent use it; PSAInitialize later loads further entries into it from
            // the part view models.
            _gpdStringDictionary.Initialize();
            _log.I(_performanceMeasurement.GetCurrentTime() + "Start Performance Measurement");
            PrintSupportAppEvent(_settings);
        }

        /// <summary>
        /// Runs on every activation. Without a parent handle, setting IsAlwaysOnTop on and then off
        /// raises the window without leaving it pinned; with a handle, the window is placed over
        /// the calling application's window.
        /// </summary>
        private void OnActivated(object sender, WindowActivatedEventArgs args)
        {
            if (_settings.HwndValue == 0)
            {
                if (AppWindow?.Presenter is OverlappedPresenter presenter)
                {
                    presenter.IsAlwaysOnTop = true;
                    presenter.IsAlwaysOnTop = false;
                }
                return;
            }

            NativeWindowHelper.SetUIOverParentWindow(this, _settings.HwndValue, AppWindow);
        }

        /// <summary>
        /// When a parent handle is known, closing the window returns the foreground to that parent
        /// window.
        /// </summary>
        private void OnClosed(object sender, WindowEventArgs args)
        {
            _log.D("Application_Exit - Start");

            if (_settings.HwndValue != 0)
            {
                NativeWindowHelper.SetParentWindowToForeground(_settings.HwndValue);
            }

            _log.D("Application_Exit - End");
        }

        /// <summary>
        /// Builds the shared event-args model from the session. It dumps the incoming ticket and
        /// capabilities, prepares persistence for the printer, and picks the ticket and capability
        /// features. It then lets the initializer helper produce the printer ticket and capability
        /// XML, from which the property bags and the model are built.
        /// </summary>
        private void PrintSupportAppEvent(ISettingsUISessionWrapper settings)
        {
            _log.D("PrintSupportAppEvent Start");
            // The incoming ticket and capabilities XML are dumped to time-stamped files before any
            // processing, so a record exists of what the session supplied.
            _commonUtil.DumpFileWithDateTimeAsync("PrintSupportSettingsActivatedEventArgsPT", settings.PrintTicket.GetXml());
            _commonUtil.DumpFileWithDateTimeAsync("PrintSupportSettingsActivatedEventArgsPC", settings.PrintTicket.GetCapabilitiesXml());

            LfpApplicationConstraints lfpApp = new LfpApplicationConstraints();
            _callingApplicationHelper = new CallingApplicationHelper(lfpApp, _string);

             // Persistence is built for this printer before PtPersistenceWorkarounds and
             // JobStorageFeature use it; JobStorageFeature asks it for this printer's cache.
             _persistenceManager.Build(settings.IppPrintDevice.PrinterName);

            _ptWorks = new PtPersistenceWorkarounds(_log, _xElement, _string, _persistenceManager, _xmlManager);

            _enumExtension = new EnumExtension(_string);
            _int = new Int32Wrapper();

            // Each factory is invoked once, when JobStorageFeature is constructed, so that feature
            // gets its own capabilities and ticket wrappers.
            Func<IXmlPrintCapabilitiesWrapper> funcPrintCapabilitiesWrapper = () => new XmlPrintCapabilitiesWrapper(_printXmlHelper);
            Func<IXmlPrintTicketWrapper> funcPrintTicketWrapper = () => new XmlPrintTicketWrapper();

            List<IUIPTPCFeature> UIPTPCFeatures = new List<IUIPTPCFeature>();

            // The feature set is chosen by whether the capabilities XML contains the Ns0000
            // namespace name. If it does, twelve ticket and capability features are registered; if
            // not, only PrinterPdcOverrideFeature is used.
            if (settings.PrintTicket.GetCapabilitiesXml().Contains(PSNS.Ns0000.Namespace.NamespaceName))
            {
                UIPTPCFeatures.Add(new MediaTypeFeature(_log, _string));
                UIPTPCFeatures.Add(new MediaSizeFeature(_log, _string, new OptionNameEqualityComparer(_string), new MediaSizeComparer(_int), new MediaSizeComparer(_int, true)));
                UIPTPCFeatures.Add(new JobStringClusterFeature(_string, _printXmlHelper));
                UIPTPCFeatures.Add(new PrintQualityFeature(_log, _string, _gpdStringDictionary));
                UIPTPCFeatures.Add(new PageScaleScaleOffsetAlignmentFeature(_log, _xmlManager));
                UIPTPCFeatures.Add(new PageScaleScaleTargetMediaSize1Feature(_log, _xmlManager));
                UIPTPCFeatures.Add(new PageScalingTargetMediaSizeName(_string, _xElement));
                UIPTPCFeatures.Add(new ClickVersionFeature(_printXmlHelper, _clickNetComService, _xElement));
                UIPTPCFeatures.Add(new JobPreviewFeature(_printXmlHelper, _clickNetComService, _usbDeviceHelper, _xElement));
                UIPTPCFeatures.Add(new CustomMediaSizeFeature(_log, _string, _psaActivatedContext.Session.SessionInfo.Printer.PrinterName));
                UIPTPCFeatures.Add(new JobStorageFeature(funcPrintCapabilitiesWrapper(), funcPrintTicketWrapper(), _persistenceManager.GetPersistenceCacheWrapper(settings.IppPrintDevice.PrinterName)));
                UIPTPCFeatures.Add(new MediaSourceFeature(_log, _xmlManager, _commonUtil, settings.IppPrintDevice.PrinterName));
            }
            else
            {
                UIPTPCFeatures.Add(new PrinterPdcOverrideFeature(_path, _package, _xmlManager, _string, settings.IppPrintDevice.PrinterName, _log));
            }

            IPrinterPropertyBagsBuilder builder = new PrinterPropertyBagsBuilder();
            // The helper receives the session ticket, the printer name and the chosen feature
            // list; its Initialize call must finish before PrinterTicketXml and
            // PrinterCapabilityXml are read below.
            IPTPCInitializerHelper printerConfigHelper = new VirtualPrinterPTPCInitializerHelper(
                _commonUtil,
                settings.PrintTicket,
                settings.IppPrintDevice.PrinterName,
                UIPTPCFeatures,
                _xElement,
                _log,
                _xmlManager
            );

            printerConfigHelper.Initialize();
            
            // Property bags are built from the initialized printer ticket XML together with the
            // persistence manager and the driver constraints wrapper.
            PrinterPropertyBags printerPropertyBags = builder.Build(_persistenceManager, _string, _settings.IppPrintDevice.PrinterName, _log, _fileMan, _package, _path, _regex, _dateTimeWrapper, _xElement, _queue, printerConfigHelper.PrinterTicketXml, _enumExtension, _directoryWrapper, _encoding, new XmlDriverConstraintsWrapper(_string));
           
            // Combines the session, persistence, initialized ticket and capabilities, and property
            // bags into the single model that all later steps initialize from.
            _iPrinterExtensionEventArgsModel = new PsaPrinterExtensionEventArgsModel(settings, _persistenceManager, printerConfigHelper.PrinterTicketXml, printerConfigHelper.PrinterCapabilityXml, printerPropertyBags, _log, _string, _commonUtil, _int);

            _log.I(_performanceMeasurement.GetCurrentTime() + " Creating main page");
            _log.I(_performanceMeasurement.GetCurrentTime() + " Created main page");

            PSAShowAdvancedSettingsAsync(_iPrinterExtensionEventArgsModel);
        }

        /// <summary>
        /// Runs synchronously and returns nothing to await. It logs the ticket and capabilities,
        /// builds the models and view models, and then binds the page. PSAInitialize must come
        /// first because it assigns the view model that SetMainWindowDataContext binds.
        /// </summary>
        private void PSAShowAdvancedSettingsAsync(IPrinterExtensionEventArgsBase psaContextSettings)
        {
            _log.I(_performanceMeasurement.GetCurrentTime() + " Begin Show ShowAdvancedSettingsAsync");
            _logPrintSchema.LogPrintSchemaTicket(psaContextSettings.PrinterTicketXml, psaContextSettings.PrinterCapabilityXml);
            PSAInitialize();
            SetMainWindowDataContext();
            _log.I(_performanceMeasurement.GetCurrentTime() + "End Show ShowAdvancedSettingsAsync");
        }

        /// <summary>
        /// Acts only when every component passes validation; when one fails, nothing happens here.
        /// The try block covers the validation and the enqueue call only, not the queued work,
        /// which runs later on the dispatcher.
        /// </summary>
        private async Task OnOKButtonClickedAsync(object obj)
        {
            _log.D("MainWindow OK button Clicked ");

            try
            {
                if (IsValidAllComponent(out var invalidComponent))
                {
                    // Shows progress and disables OK before the ticket work is queued, so that a
                    // second click cannot queue the work twice.
                    MainPageView.ShowProgress(true);
                    _mainWindowViewModel.IsOKButtonEnabled = false;

                    // The queued lambda generates the ticket, merges it into the model, pushes it
                    // to the session when it validates, and then closes the window.
                    _currentWindowWrapper.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, () =>
                    {
                        XElement printTicketFromUI = _printTicketMaker.GenerateTicket();
                        _logPrintSchema.LogPrintSchemaTicket(printTicketFromUI);
                        PSASaveFinalPT(_iPrinterExtensionEventArgsModel, printTicketFromUI);
                        _log.D("PT saved successful");

                        // The session ticket is updated only when validation succeeds; the window
                        // is closed in both cases, so a failed validation leaves the session
                        // ticket unchanged.
                        if (_iPrinterExtensionEventArgsModel.PrintTicket.Validate().Validated)
                        {
                            _iPrinterExtensionEventArgsModel.Session.UpdatePrintTicket(_iPrinterExtensionEventArgsModel.PrintTicket);
                            _log.D("PT Validation successful");
                        }
                        else
                        {
                            _log.D("PT Validation FAIL!");
                        }
                        
                        _log.D("Close - start");
                        _currentWindowWrapper.Close();
                        _log.D("Close - End");

                        _log.D("OnOKButtonClickedAsync - End");
                    });
                }
            }
            catch (System.Exception ex)
            {
                _log.E(ex);
            }
        }
        
        /// <summary>
        /// Merges the ticket generated from the UI into the shared model and logs the printer
        /// ticket before and after. A failure is logged, but the OK flow still goes on to
        /// validation and closing.
        /// </summary>
        private void PSASaveFinalPT(IPrinterExtensionEventArgsBase pEventArgs, XElement uiPt)
        {
            _log.I(_performanceMeasurement.GetCurrentTime() + " Applying Final PT");
            _logPrintSchema.LogPrintSchemaTicket(pEventArgs.PrinterTicketXml);

            try
            {
                // The two out values returned by the merge are discarded.
                _iPrinterExtensionEventArgsModel.SetPrinterTicketXml(pEventArgs, uiPt, out _, out _);
                _logPrintSchema.LogPrintSchemaTicket(pEventArgs.PrinterTicketXml);

            }
            catch (Exception e)
            {
                _log.I("Failed to save final pt: " + e.Message);
            }

            _log.I(_performanceMeasurement.GetCurrentTime() + " Applied Final PT");
        }

        /// <summary>
        /// Closes the window without writing anything to the session ticket.
        /// </summary>
        private void OnCancelButtonClicked(object obj)
        {
            _currentWindowWrapper.Close();
        }

        /// <summary>
        /// Builds the whole model and view model graph in dependency order. Models are created
        /// first and then initialized from the shared model. The part view models are built from
        /// the aggregated capability model and loaded into the string dictionary before the view
        /// models that show strings are created. The view models are then initialized, constraints
        /// are assembled, and the OK and Cancel commands are wired last. Any exception is caught
        /// and logged, so the commands stay unassigned when an earlier step throws.
        /// </summary>
        private void PSAInitialize()
        {

            try
            {
                _log.I(_performanceMeasurement.GetCurrentTime() + " Creating Models - Started");

                IUCDEModel uCDEModel = new UCDEModel(_string);
                IPrintSchemaAggregation printSchemaAggregation = new PrintSchemaAggregation(_log, _string);
                IDeviceTabModel deviceTabModel = new DeviceTabModel(uCDEModel, _string);
                ICompositionModel compositionModel = new CompositionModel(deviceTabModel);
                // Kept in a field as well as in the local, which the remaining construction uses.
                _compositionModel = compositionModel;
                IPresetModelParser presetModelParser = new PresetModelParser(_log, _gpdStringDictionary, _enumExtension);
                IPresetManager presetManager = new PresetManager(_log, _queue, deviceTabModel, compositionModel, _string, _fileMan, _package, _path, _xElement, presetModelParser);
                ISettingsPopupModel settingPopupModel = new SettingsPopupModel(_enumExtension, compositionModel, _string);

                _log.I(_performanceMeasurement.GetCurrentTime() + " Creating Models - Finished");

                _log.I(_performanceMeasurement.GetCurrentTime() + " Initializing Models - Started");

                IMemberInfoGetting memberInfoGetting = new MemberInfoGetting();
                uCDEModel.Initialize(_iPrinterExtensionEventArgsModel);
                deviceTabModel.Initialize(_iPrinterExtensionEventArgsModel);
                // The aggregation must be initialized here because its CapabilityModel feeds the
                // part view model dictionary on the next lines.
                printSchemaAggregation.Initialize(_iPrinterExtensionEventArgsModel);

                ILocalizationHelper localizationHelper = new LocalizationHelper(_log, _string);
                IValidationHelper validationHelper = new ValidationHelper();
                // Part view models are built from the capability model, leaving out the features
                // listed in the configuration's FeaturesToDisable.
                IPartViewModelDictionary allPartVM = new PartViewModelDictionary(printSchemaAggregation.CapabilityModel, memberInfoGetting, _gpdStringDictionary, _log, localizationHelper, _string, _xElement, validationHelper, _driverConfig.FeaturesToDisable);
                // Strings are loaded from the part view models here, before the popups below read
                // their titles from the dictionary.
                _gpdStringDictionary.LoadFrom(allPartVM);
                deviceTabModel.Initialize(_iPrinterExtensionEventArgsModel);
                
                IPaperSizeModelFactory paperSizenFactory = new PaperSizeModelFactory(_string);
                // The composition model is initialized only after the device tab, capability
                // aggregation and part view models are ready, since it receives all of them.
                compositionModel.Initialize(_iPrinterExtensionEventArgsModel, uCDEModel, printSchemaAggregation, allPartVM, paperSizenFactory);

                presetManager.Initialize(_iPrinterExtensionEventArgsModel);


                settingPopupModel.Initialize(_iPrinterExtensionEventArgsModel);

                _log.I(_performanceMeasurement.GetCurrentTime() + " Initializing Models - Finished");
                _log.I(_performanceMeasurement.GetCurrentTime() + " Creating ViewModels - Started");

                MainWindowEnvironment environment = new MainWindowEnvironment();

                _mainWindowViewModel = new VirtualPrinterMainWindowViewModel(_gpdStringDictionary, _log, environment, _string);

                IDirectoryHelper directoryHelper = new DirectoryHelper(_directoryWrapper, _path, _appdata);
                // The ticket maker is built from the composition and device tab models and stored
                // for the OK handler; it is initialized later, after the preview canvas.
                _printTicketMaker = new PrintTicketMaker(_queue, compositionModel, deviceTabModel, directoryHelper, _string, _path, _storageFolder, _xElement, _encoding, _math);

                PrintSchemaBooleanTrueValueDictionary printSchemaBooleanTrueValueDictionary = new PrintSchemaBooleanTrueValueDictionary();
                GlobalPopupServices globalPopupServices = new GlobalPopupServices();
                _popupManager = new PopupManager(globalPopupServices);
                var doubleWrapper = new DoubleWrapper();

                UnitValue2MM unitConverter = new UnitValue2MM();
                var registryWrapper = new RegistryWrapper();
                ComponentViewModelDictionary componentViewModelDictionary = new ComponentViewModelDictionary(
                    compositionModel, presetManager, deviceTabModel, settingPopupModel, _mainWindowViewModel, _log, _queue, _string,
                    _enumExtension, localizationHelper, _gpdStringDictionary, printSchemaBooleanTrueValueDictionary, new
                        SizeToRangeDataVM(), new SizeToRangeDataVM(), validationHelper, _popupManager, _fileMan, _regex,
                    _package, _path, _cultureInfo, _xElement, _encoding, _convert, _unitsHelper, _math, doubleWrapper,
                    unitConverter, _xmlManager, _settings, _persistenceManager, _int, _callingApplicationHelper, registryWrapper, _configManager);

                SearchUIFeatureViewModel uiFeatureViewModel = new SearchUIFeatureViewModel(compositionModel, componentViewModelDictionary, memberInfoGetting, _string);


                UIPresetPopupVM uIPresetPopupVM = new UIPresetPopupVM(compositionModel, componentViewModelDictionary, _printTicketMaker, _gpdStringDictionary, validationHelper, _log, _string);
                PopupCommandConfigurator popupCommandConfigurator = new PopupCommandConfigurator(_gpdStringDictionary);

                // Both popup titles come from the string dictionary by resource name, with an
                // empty message.
                UIMessagePopupVM deletePopupVM = new UIMessagePopupVM(_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_DELETE.LocalName), string.Empty);
                UIMessagePopupVM restorePopupVM = new UIMessagePopupVM(_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_RESTORE_PRESET_TITLE.LocalName), string.Empty);

                PresetViewModel presetViewModel = new PresetViewModel(compositionModel, componentViewModelDictionary, presetManager, _gpdStringDictionary, _popupManager, _log, _string, _regex, _convert, _persistenceManager, uIPresetPopupVM, deletePopupVM, restorePopupVM, popupCommandConfigurator);

                var assemblyWrapper = new AssemblyWrapper();
                var fwVersionChecker = new FWVersionChecker(_persistenceManager, _cultureInfo, _log, assemblyWrapper, _path);
                DeviceTabViewModel deviceTabViewModel = new DeviceTabViewModel(compositionModel, deviceTabModel, settingPopupModel, componentViewModelDictionary, _gpdStringDictionary, _popupManager, localizationHelper, _string, _log, printSchemaBooleanTrueValueDictionary, fwVersionChecker);
                // The USB helper is initialized with the queue name before PreviewVM, which
                // receives it, is created.
                _usbDeviceHelper.Initialize(_iPrinterExtensionEventArgsModel.QueueName);
                PreviewVM previewViewModel = new PreviewVM(_gpdStringDictionary, compositionModel, presetManager, componentViewModelDictionary, _log, _clickNetComService, _string, _version, _math, doubleWrapper, _popupManager, _usbDeviceHelper);
                VMConstant vMConstant = new VMConstant(compositionModel, _math);
                ToleranceHelper toleranceHelper = new ToleranceHelper();
                var coreWindow = new CoreApplicationWrapper(_currentWindowWrapper);
                PreviewCanvasVM previewCanvasVM = new PreviewCanvasVM(compositionModel, previewViewModel, vMConstant, toleranceHelper, coreWindow);
                PreviewPageVM previewPageViewModel = new PreviewPageVM(previewViewModel, previewCanvasVM, vMConstant, settingPopupModel, _math, coreWindow);

                _log.I(_performanceMeasurement.GetCurrentTime() + " Creating ViewModels - Finished");
                _log.I(_performanceMeasurement.GetCurrentTime() + " Initialize ViewModels - Started");

                previewCanvasVM.Initialize(settingPopupModel, new SizeToRangeDataVM());
                // Initialized before the feature, preset and component view models are
                // initialized.
                _printTicketMaker.Initialize(_iPrinterExtensionEventArgsModel);

                uiFeatureViewModel.Initialize(_iPrinterExtensionEventArgsModel);
                presetViewModel.Initialize(_iPrinterExtensionEventArgsModel);
                // Takes the preset view model, so it is initialized after presetViewModel.
                componentViewModelDictionary.Initialize(_iPrinterExtensionEventArgsModel, presetViewModel);
                deviceTabViewModel.Initialize(_iPrinterExtensionEventArgsModel);

                previewViewModel.Initialize(_iPrinterExtensionEventArgsModel, previewPageViewModel, previewCanvasVM);
                SummaryViewModel summaryViewModel = new SummaryViewModel(componentViewModelDictionary);
                _log.I(_performanceMeasurement.GetCurrentTime() + " Initialize ViewModels - Finished");

                _log.I(_performanceMeasurement.GetCurrentTime() + " Initializing MainWindowViewModel - Started");

                LinearizedFeaturePartVMDictionary linearizedFeaturePartVMDictionary = new LinearizedFeaturePartVMDictionary(compositionModel, _string);

                Func<IConstraintSet> funcConstraintSet = () => new ConstraintSet(_string, _xElement, _log);
                // Each special constraint gets a fresh constraint set from the factory, and the
                // constraint view model below gets one more, so these objects share no constraint
                // set.
                List<ISpecialConstraints> specialConstraintArray = [
                    new JobUserResolutionConstraint(_log, compositionModel, linearizedFeaturePartVMDictionary, presetManager, _enumExtension, _string, _convert, funcConstraintSet()),
                    new InputBinConstraint(_log, compositionModel, linearizedFeaturePartVMDictionary, presetManager, _enumExtension, _string, _convert, funcConstraintSet()),
                    new FolderConstraint(_log, compositionModel, linearizedFeaturePartVMDictionary, presetManager, _enumExtension, _string, _convert, new XmlDeviceConstraintsWrapper(), funcConstraintSet()),
                    new GlossEnhancerConstranit(_log, compositionModel, linearizedFeaturePartVMDictionary, presetManager, _enumExtension, _string, _convert, new XmlDeviceConstraintsWrapper(), funcConstraintSet()),
                    new BorderlessConstraint(_log, compositionModel, linearizedFeaturePartVMDictionary, presetManager, _enumExtension, _string, _convert, new XmlDeviceConstraintsWrapper(), funcConstraintSet()),
                    new JobUserMarginConstraint(_log, _settings, compositionModel, linearizedFeaturePartVMDictionary, presetManager, _enumExtension, _string, _convert, _persistenceManager, _callingApplicationHelper, new XmlDeviceConstraintsWrapper(), funcConstraintSet()),
                    new ScalingConstraint(_log, compositionModel, _string),
                ];

                ConstraintViewModel constraintViewModel = new ConstraintViewModel(_log, linearizedFeaturePartVMDictionary, _string, specialConstraintArray, funcConstraintSet());
                // Constraints are initialized with the models and helpers after all the special
                // constraints exist.
                constraintViewModel.InitializeConstraints(compositionModel, _queue, _callingApplicationHelper, linearizedFeaturePartVMDictionary, deviceTabModel, presetManager, _enumExtension, _fileMan, _package, _path, _convert);
                var color = new ColorWrapper();
                // The shared accessor is initialized before the main window view model, so that
                // the preview view model and formatting helpers are available to code that reaches
                // them through the singleton.
                VAccessToMVMSingleton.Init(new VAccessToMVM(_gpdStringDictionary, previewViewModel, _string, _dateTimeWrapper, _cultureInfo, _convert, color, _math, doubleWrapper, _enumExtension, _int));
                // Hands every built view model to the main window view model; its component
                // collection is what IsValidAllComponent later scans.
                _mainWindowViewModel.Initialize(compositionModel, constraintViewModel, presetViewModel, previewViewModel, uiFeatureViewModel, deviceTabViewModel, componentViewModelDictionary, summaryViewModel);
                _log.I(_performanceMeasurement.GetCurrentTime() + " Initializing MainWindowViewModel - Finished");

                _logPrintSchema.LogPrintSchemaTicket(_iPrinterExtensionEventArgsModel.PrinterTicketXml, _iPrinterExtensionEventArgsModel.PrinterCapabilityXml);

                // Wiring the commands is the last step, so the buttons get handlers only when
                // everything before has succeeded.
                _mainWindowViewModel.OKButtonClickedCommand = new RelayCommand(null, async y => { await OnOKButtonClickedAsync(y); });
                _mainWindowViewModel.CancelButtonClickedCommand = new RelayCommand(null, y => OnCancelButtonClicked(y));
            }
            catch (System.Exception ex)
            {
                _log.I(_performanceMeasurement.GetCurrentTime() + " Initializing MainWindowViewModel - Started", ex);
            }
        }

        /// <summary>
        /// On the first call it creates a frame, navigates it to the main page and sets the frame
        /// as the window content; MainPageView is assigned only when the navigated content is that
        /// page type. Every call then hides the progress display and binds the main window view
        /// model.
        /// </summary>
        private void SetMainWindowDataContext()
        {
            if (MainPageView == null)
            {
                var frame = new Frame(); 
                var pageType = typeof(VirtualPrinterMainPage);
                frame.Navigate(pageType);
                _currentWindowWrapper.SetContent(frame);
                if (frame.Content is VirtualPrinterMainPage page)
                {
                    MainPageView = page;
                }
            }
            MainPageView.ShowProgress(false);
            MainPageView.DataContext = _mainWindowViewModel;
        }

        /// <summary>
        /// Scans the component collection in order and stops at the first component that implements
        /// IValidationCheckable and reports itself invalid, returning it through the out parameter.
        /// Components that do not implement the interface count as valid, and an empty collection
        /// returns true with a null component.
        /// </summary>
        private bool IsValidAllComponent(out IValidationCheckable invalidComponent)
        {
            bool isValid = true;
            invalidComponent = null;

            foreach (IComponentViewModel item in _mainWindowViewModel.ComponentCollection)
            {
                if (item is IValidationCheckable validationCheckable && !validationCheckable.IsComponentValid)
                {
                    isValid = false;
                    invalidComponent = validationCheckable;
                    break;
                }
            }
            return isValid;
        }

    }
}
