/*
 * Runs the print support settings window, from activation to the final print ticket. The
 * constructor stores the injected services, builds the settings session from the activation
 * arguments and hooks window events. On the first Loaded event the window is resized and
 * Initialize is queued. Initialize reads the driver configuration and then calls
 * PrintSupportAppEvent, which builds persistence, the feature list, the ticket and capabilities
 * XML and the event-args model. PSAShowAdvancedSettingsAsync then builds every model and view
 * model in PSAInitialize and binds MainPage. The OK path reads the shared fields set during setup
 * (_compositionModel, _printTicketMaker, _mainWindowViewModel, _iPrinterExtensionEventArgsModel),
 * so it only works once that setup has finished.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Windows.AppLifecycle;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Windows.Graphics;
using Windows.Graphics.Printing.PrintSupport;
using Windows.UI.ViewManagement;
using IXVEVO.PSA.PrintSchema;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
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
using IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using IXVEVO.PSA.V4.DCALib;
using IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures;
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.ViewModel.SpecialConstraints;
using PelbeVex;
using PelbeVex.Helpers;
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.PTManipulatorFeatures;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace IXVEVO.PSA.V4.DCALib;

public sealed partial class SettingsWindow : Window
{
    private readonly IPSALogger _log;
    private readonly IPathWrapper _path;
    private readonly IFileSystemManager _fileMan;
    private readonly IStringWrapper _string;
    private readonly ICommonUtil _commonUtil;
    /// <summary>
    /// Session wrapper built in the constructor from the activation arguments; its HwndValue
    /// decides in OnActivated and OnClosed whether a parent window is involved.
    /// </summary>
    private readonly ISettingsUISessionWrapper _settings;
    private readonly IApplicationDataWrapper _appdata;
    private readonly IClickNetComService _clickNetComService;
    private readonly ICurrentWindowWrapper _currentWindowWrapper;
    /// <summary>
    /// Activation arguments kept for the window's lifetime; CustomMediaSizeFeature reads the
    /// printer name directly from their session info.
    /// </summary>
    private readonly PrintSupportSettingsActivatedEventArgs _psaActivatedContext;
    private readonly IVersionWrapper _version;
    private readonly IQueueHelper _queue;
    private readonly IXmlManager _xmlManager;
    private readonly IXElementWrapper _xElement;
    private readonly IDirectoryWrapper _directoryWrapper;
    private readonly IGPDStringDictionary _gpdStringDictionary;
    private readonly IPackageWrapper _package;
    private readonly IStorageFolderWrapper _storageFolder;
    private readonly IDateTimeWrapper _dateTimeWrapper;
    private readonly ICultureInfoWrapper _cultureInfo;
    private readonly IConvertWrapper _convert;

    private readonly IPersistenceManager _persistenceManager;
    private readonly IPrintXmlHelper _printXmlHelper;
    /// <summary>
    /// Not readonly because it is only created in Initialize, after the window has loaded; before
    /// that it is null.
    /// </summary>
    private IUnitsHelper _unitsHelper;
    private readonly IConfigManager _configManager;
    private IPrintSchemaTicketLogger _logPrintSchema;
    /// <summary>
    /// Built at the end of PrintSupportAppEvent and then passed to every Initialize call in
    /// PSAInitialize; the OK path later updates and validates its print ticket.
    /// </summary>
    private IPrinterExtensionEventArgsBase _iPrinterExtensionEventArgsModel;
    /// <summary>
    /// Assigned in PSAInitialize; the OK path uses it to generate the final ticket, so it stays
    /// null if initialization failed before that point.
    /// </summary>
    private IPrintTicketMaker _printTicketMaker;
    private IPerformanceMeasurement _performanceMeasurement;
    /// <summary>
    /// Created in PSAInitialize and bound as MainPage's DataContext; it also holds the OK and
    /// Cancel commands and the component collection used for validation.
    /// </summary>
    private IMainWindowViewModel _mainWindowViewModel;
    private IEnumExtension _enumExtension;
    private IRegexWrapper _regex;
    private IEncodingWrapper _encoding;
    private IMathWrapper _math;
    private IPopupManager _popupManager;
    private IPtPersistenceWorkarounds _ptWorks;
    /// <summary>
    /// Stored in PSAInitialize so the persistence push methods can read the feature, parameter and
    /// property dictionaries chosen by the user.
    /// </summary>
    private ICompositionModel _compositionModel;
    private IUsbDeviceHelper _usbDeviceHelper;
    private IInt32Wrapper _int;
    private ICallingApplicationHelper _callingApplicationHelper;
    private IDriverConfig _driverConfig;
    /// <summary>
    /// Static pointer to the most recently constructed window, set in the constructor.
    /// </summary>
    public static SettingsWindow Current { get; private set; }
    /// <summary>
    /// Null until SetMainWindowDataContext has navigated a Frame to MainPage; the OK path calls
    /// into it to show progress or scroll to an invalid component.
    /// </summary>
    public MainPage? MainPageView { get; private set; }
    /// <summary>
    /// Replaced by a new instance each time the rendering-engine popup is shown.
    /// </summary>
    private UIRenderingEngineInfoPopupVM? _renderingEngineInfoPopupVM;
    /// <summary>
    /// Stays DateTime.MinValue until Initialize runs; the start time then names the folder used for
    /// print schema ticket logs.
    /// </summary>
    private DateTime _appStartedTime = System.DateTime.MinValue;
    public string AppName = string.Empty;
    /// <summary>
    /// Guards the one-time resize and initialization in ContentOnLoaded, because a Loaded event can
    /// be raised more than once.
    /// </summary>
    private Boolean _initialized = false;
    
    /// <summary>
    /// Only stores dependencies and wires events here; all printer work waits until the root
    /// content has loaded, so the window exists before the heavy setup runs.
    /// </summary>
    public SettingsWindow(PrintSupportSettingsActivatedEventArgs printSupportSettingsActivatedEventArgs, IPSALogger log,
        IPathWrapper path, IFileSystemManager fileMan,
        IStringWrapper s, ICommonUtil commonUtil,
        IApplicationDataWrapper appdata, IClickNetComService clickNetComService, ICurrentWindowWrapper currentWindowWrapper,
        IVersionWrapper version, IQueueHelper queue, IXmlManager xmlManager, IXElementWrapper xElement, IDirectoryWrapper directoryWrapper,
        IGPDStringDictionary gpdStringDictionary, IPackageWrapper package,
        IStorageFolderWrapper storageFolder, IDateTimeWrapper dateTimeWrapper, ICultureInfoWrapper cultureInfo, IConvertWrapper convert,
        IPersistenceManager persistenceManager, IPrintXmlHelper printXmlHelper, IConfigManager configManager)
    {
        this._log = log;
        this._path = path;
        this._fileMan = fileMan;
        this._string = s;
        this._commonUtil = commonUtil;
        this._appdata = appdata;
        this._clickNetComService = clickNetComService;
        this._currentWindowWrapper = currentWindowWrapper;
        this._version = version;
        this._queue = queue;
        this._xmlManager = xmlManager;
        this._xElement = xElement;
        this._directoryWrapper = directoryWrapper;
        this._gpdStringDictionary = gpdStringDictionary;
        this._package = package;
        this._storageFolder = storageFolder;
        this._dateTimeWrapper = dateTimeWrapper;
        this._cultureInfo = cultureInfo;
        this._convert = convert;
        this._persistenceManager = persistenceManager;
        this._printXmlHelper = printXmlHelper;
        this._configManager = configManager;

        // Logging starts at error level and enabled; Initialize later replaces both settings with
        // the values from the driver configuration.
        _log.SetLogLevel("error");
        _log.EnableLogs(true);

#pragma warning disable PSARF002
        this._psaActivatedContext = printSupportSettingsActivatedEventArgs;
        // Must run before Content is read below, since the root element and its Loaded event only
        // exist after the XAML is loaded.
        InitializeComponent();

        // The session wrapper is created here so that OnActivated, which may fire before
        // Initialize runs, already has a non-null HwndValue to check.
        _settings = new SettingsUISessionWrapper(_psaActivatedContext , new IppPrintDeviceWrapper(), this._log);
       

        // The icon path is resolved from the application's base directory, so the image must be
        // deployed under that relative asset folder.
        var iconPath = this._path.Combine(AppContext.BaseDirectory, $"IXVEVO.PSA.V4.DCALib\\Asset\\Image\\co_shell_header_logo_img.png");

        Current = this;
        AppName = "IXVEVO Click Driver";
        Title = AppName;
        AppWindow.SetIcon(iconPath);
        Activated += OnActivated;
        Closed += OnClosed;
        // Loaded is hooked only when the XAML root is a FrameworkElement; otherwise
        // ContentOnLoaded never runs and no initialization happens.
        if (Content is FrameworkElement _rootElement)
        {
            _rootElement.Loaded += ContentOnLoaded;
        }
    }

    /// <summary>
    /// Runs the window setup on the first Loaded event. It first grows the window by the system
    /// text scale and clamps it to the monitor's work area. It then queues Initialize on the
    /// dispatcher, so the rest of the setup runs after this handler returns.
    /// </summary>
    private void ContentOnLoaded(object sender, RoutedEventArgs e)
    {
        if (!_initialized)
        {
            //we are resizing the AppWindow to avoid cropped UI
            if (AppWindow.Presenter is OverlappedPresenter p)
            {
                // A text scale below 1.0 is raised to 1.0, so the window is only ever enlarged,
                // never shrunk.
                double currentTextScaleFactor = Math.Max(1.0, new UISettings().TextScaleFactor);

                // Example: an 800x600 window with a text scale of 1.5 becomes 1200x900. Ceiling
                // rounds any fractional pixel up.
                var width = (int)Math.Ceiling(AppWindow.Size.Width * currentTextScaleFactor);
                var height = (int)Math.Ceiling(AppWindow.Size.Height * currentTextScaleFactor);

                // Nearest fallback picks the closest display when the window is not on any single
                // one; its work area excludes the taskbar.
                RectInt32 workArea = DisplayArea.GetFromWindowId(AppWindow.Id, DisplayAreaFallback.Nearest).WorkArea;

                // Clamping keeps the enlarged window on screen. For example, a height of 1200 on a
                // work area 1040 high becomes 1040.
                width = Math.Min(width, workArea.Width);
                height = Math.Min(height, workArea.Height);
                AppWindow.Resize(new SizeInt32(width, height));

                // Falls back to a scale of 1.0 when the content is not a FrameworkElement or has
                // no XamlRoot yet.
                double scale = ((Content as FrameworkElement)?.XamlRoot?.RasterizationScale) ?? 1.0;

                // The minimum size is the resized size divided by the rasterization scale. For
                // example, a width of 1200 at a scale of 1.5 gives a minimum width of 800, so the
                // user cannot shrink the window below the size just set.
                p.PreferredMinimumWidth = (int)Math.Ceiling(width / scale);
                p.PreferredMinimumHeight = (int)Math.Ceiling(height / scale);
            }
        }

        if (_settings != null)
        {
            if (!_initialized)
            {
                // Wait for this thread to exit by used DispatcherQueuePriority.Low
                // So it ensures _AppWindow has already resize itself by CLR
                _currentWindowWrapper.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, async delegate
                {
                    Initialize();
                });
                // The flag is set right after queueing, before Initialize actually runs, so a
                // second Loaded event cannot queue it again.
                _initialized = true;
            }
        }

        return;
    }

    /// <summary>
    /// Performs the one-time setup that needs the loaded window. It creates the small helper
    /// wrappers and makes sure AppConfig.xml exists in the local folder. It then loads the driver
    /// configuration, applies its logging settings, prepares the ticket logger and string
    /// dictionary, and hands off to PrintSupportAppEvent.
    /// </summary>
    private void Initialize()
    {
        _appStartedTime = this._dateTimeWrapper.Now;

        this._encoding = new EncodingWrapper();
        this._math = new MathWrapper();
        this._unitsHelper = new UnitsHelper(_math);
        this._regex = new RegexWrapper();
        this._usbDeviceHelper = new UsbDeviceHelper(this._log);

        // check if the app config file does not exist
        if (!this._fileMan.Exists(this._path.Combine(this._appdata.GetCurrentLocalFolderPath(), "AppConfig.xml")))
        {
            // copy configuration file to local folder, since it does not exist
            _commonUtil.CopyConfigurationFile().Wait();
        }

        // This is the first point where _driverConfig is set; the log settings, the
        // feature-disable list in PSAInitialize and DriverConfigFeatureApplier all rely on it.
        this._driverConfig = _configManager.GetConfigValues();

        this._log.SetLogLevel(_driverConfig.LogLevel);
        this._log.EnableLogs(_driverConfig.IsLogEnabled);

        // Writes "Not found" in place of the version when the source app reports a null, empty or
        // whitespace version.
        this._log.I("Source App: " + this._settings.SourceAppDisplayName + " Version: " +
                         (!this._string.IsNullOrWhiteSpace(this._settings.SourceAppVersion)
                             ? this._settings.SourceAppVersion
                             : "Not found"));
        // Ticket logs go into a subfolder of the log temp directory named from the start time in
        // yyyyMMdd-HHmmss form, so each session gets its own folder.
        this._logPrintSchema = new PrintSchemaTicketLogger(this._path.Combine(this._log.TempDirectory,
            this._appStartedTime.ToString("yyyyMMdd-HHmmss")),
            this._log.IsLogEnabled,
            this._string,
            this._directoryWrapper,
            this._path);
        this._performanceMeasurement = new PerformanceMeasurement(_string);

        // The dictionary must be initialized before PrintSupportAppEvent, because the features and
        // view models built there look up localized strings in it.
        _gpdStringDictionary.Initialize();
        this._log.I(_performanceMeasurement.GetCurrentTime() + "Start Performance Measurement");
        this.PrintSupportAppEvent(_settings);
    }

    /// <summary>
    /// Runs on every activation of the window. Without a parent window handle, the window is
    /// briefly made topmost and then released, which raises it in the z-order without pinning it.
    /// With a handle, NativeWindowHelper positions this window over the calling application's
    /// window.
    /// </summary>
    private void OnActivated(object sender, WindowActivatedEventArgs args)
    {

    if (_settings.HwndValue == 0)
        {
            if (AppWindow?.Presenter is OverlappedPresenter p)
            {
                p.IsAlwaysOnTop = true;
                p.IsAlwaysOnTop = false;
            }
        }
        else
        {
#pragma warning restore PSARF002
            NativeWindowHelper.SetUIOverParentWindow(this, _settings.HwndValue, AppWindow);
        }
    }

    /// <summary>
    /// On close, focus goes back to the calling application's window when one was supplied; with a
    /// zero handle only the log entries are written.
    /// </summary>
    private void OnClosed(object sender, WindowEventArgs args)
    {
        _log.D("Application_Exit - Start");

#pragma warning disable PSARF002
        if (_settings.HwndValue != 0)
#pragma warning restore PSARF002
        {
            NativeWindowHelper.SetParentWindowToForeground(_settings.HwndValue);
        }
        _log.D("Application_Exit - End");
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Future use for deeper printsupport handling, interface requirement.>")]
    private void PrintSupportAppEvent(ISettingsUISessionWrapper settings)
    {
        _log.D("PrintSupportAppEvent Start");
        
        // The incoming ticket and capabilities are written to files whose names include the date
        // and time, before any feature changes them.
        _commonUtil.DumpFileWithDateTimeAsync("PrintSupportSettingsActivatedEventArgsPT", settings.PrintTicket.GetXml());

        _commonUtil.DumpFileWithDateTimeAsync("PrintSupportSettingsActivatedEventArgsPC", settings.PrintTicket.GetCapabilitiesXml());
        
        LfpApplicationConstraints lfp = new LfpApplicationConstraints();
        
        _callingApplicationHelper = new CallingApplicationHelper(lfp, _string);
        
        // Persistence for this printer must be built before any persistence node or cache is read
        // below.
        _persistenceManager.Build(settings.IppPrintDevice.PrinterName);

        
        _ptWorks = new PtPersistenceWorkarounds(_log, _xElement, _string, _persistenceManager, _xmlManager);
        
        _enumExtension = new EnumExtension(_string);
        _usbDeviceHelper.Initialize(settings.IppPrintDevice.PrinterName);

        // Pass-through counts as activated whenever the stored node text is anything other than
        // the Disabled name, including empty text. PushPdfPasstroughActivatedToPersistence writes
        // this node back with Enabled or Disabled.
        var pgPassthroughActivated = (string)_persistenceManager.GetFeaturePersistenceNode(settings.IppPrintDevice.PrinterName, Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated.LocalName).InnerText != Namespaces.PSNS.Ns0000.Disabled.LocalName;
        
        _int = new Int32Wrapper();

        ITicketInitializationWorkaround defaultJobPageOrder = new OverrideDefaultPageOrder(_persistenceManager, _xmlManager);

        // Factories rather than shared instances, so each feature and applier receives its own
        // wrapper object.
        Func<IXmlPrintCapabilitiesWrapper> createXmlPrintCapabilitiesWrapper = () => new XmlPrintCapabilitiesWrapper(_printXmlHelper);
        Func<IXmlPrintTicketWrapper> createXmlPrintTicketWrapper = () => new XmlPrintTicketWrapper();
        
        // The features are handed to PTPCInitializerHelper in list order, so their position
        // decides when each one runs during Initialize.
        List<IUIPTPCFeature> list = new()
        {
            new PrinterAttributesFeature(_string, _path, _xElement, _package, _log, _fileMan, _xmlManager), //this must be called first
            new MediaTypeFeature(_log, _string),
            new MediaSizeFeature(_log, _string, new OptionNameEqualityComparer(_string),
                new MediaSizeComparer(_int), new MediaSizeComparer(_int, true)),
            new JobStringClusterFeature(_string, _printXmlHelper), // This must be called before job programming
            new PageOrderFeature(_log, defaultJobPageOrder, settings.IppPrintDevice.PrinterName),
            new PrintQualityFeature(_log, _string, _gpdStringDictionary),
            new PageScaleScaleOffsetAlignmentFeature(_log, _xmlManager),
            new PageScaleScaleTargetMediaSize1Feature(_log, _xmlManager),
            new PageScalingTargetMediaSizeName(_string, _xElement),
            new ClickVersionFeature(_printXmlHelper, _clickNetComService, _xElement),
            new JobPreviewFeature(_printXmlHelper, _clickNetComService, _usbDeviceHelper, _xElement),
            new JobApplicationNameFeature(_printXmlHelper, _regex, settings.SourceAppDisplayName, _xElement),
            new CustomMediaSizeFeature(_log, _string, _psaActivatedContext.Session.SessionInfo.Printer.PrinterName),
            new JobStorageFeature(createXmlPrintCapabilitiesWrapper(), createXmlPrintTicketWrapper(), _persistenceManager.GetPersistenceCacheWrapper(settings.IppPrintDevice.PrinterName)),
            new MediaSourceFeature(_log, _xmlManager, _commonUtil, settings.IppPrintDevice.PrinterName),
            new RGBProfilesFeature(createXmlPrintCapabilitiesWrapper(), _settings, _callingApplicationHelper, pgPassthroughActivated),
            new CMYKProfilesFeature(createXmlPrintCapabilitiesWrapper(), _settings, _callingApplicationHelper, pgPassthroughActivated),
            new PantoneEmulationFeature(createXmlPrintCapabilitiesWrapper(), _settings, _callingApplicationHelper, pgPassthroughActivated),
            new ColorAdjustmentsFeature(createXmlPrintCapabilitiesWrapper(), createXmlPrintTicketWrapper(), _string, _persistenceManager, _int, _log, settings, _callingApplicationHelper),
        };

        IPrinterPropertyBagsBuilder builder = new PrinterPropertyBagsBuilder();

        // Besides the feature list, the initializer also gets the session's print ticket, the
        // persistence manager and a DriverConfigFeatureApplier that applies the loaded driver
        // configuration.
        IPTPCInitializerHelper ptpcInitializerHelper = new PTPCInitializerHelper(_ptWorks, _commonUtil, settings.PrintTicket,
            settings.IppPrintDevice.PrinterName,
            _persistenceManager,
            list, _xElement, this._log, this._xmlManager,
            new DriverConfigFeatureApplier(createXmlPrintCapabilitiesWrapper(), createXmlPrintTicketWrapper(), _driverConfig, _log));
                
        // Must run before PrinterTicketXml and PrinterCapabilityXml are read for the property bags
        // and the event-args model below.
        ptpcInitializerHelper.Initialize();

        IPrinterPropertyBags printerPropertyBags = builder.Build(_persistenceManager,
            _string,
                    _settings.IppPrintDevice.PrinterName,
                _log,
            _fileMan, _package,
            _path, _regex, _dateTimeWrapper,
            _xElement, _queue,
                    ptpcInitializerHelper.PrinterTicketXml,
            _enumExtension,
            _directoryWrapper,
            _encoding,
            new XmlDriverConstraintsWrapper(_string));
        
        // This model combines the session, persistence, the initialized ticket and capabilities
        // XML and the property bags; every model and view model in PSAInitialize is initialized
        // from it.
        _iPrinterExtensionEventArgsModel = new PsaPrinterExtensionEventArgsModel(settings, 
                                                                                  _persistenceManager, 
                                                                                  ptpcInitializerHelper.PrinterTicketXml, 
                                                                                  ptpcInitializerHelper.PrinterCapabilityXml, 
                                                                                  printerPropertyBags, _log,
                                                                                  _string, 
                                                                                  _commonUtil,
                                                                                  _int);
        
#pragma warning disable PSARF002
        this._log.I(_performanceMeasurement.GetCurrentTime() + " Creating main page");

        this._log.I(_performanceMeasurement.GetCurrentTime() + " Created main page");
#pragma warning restore PSARF002
        this.PSAShowAdvancedSettingsAsync(_iPrinterExtensionEventArgsModel);
    }
    
    /// <summary>
    /// Rebinds MainWindowViewModel to the existing page; SetMainWindowDataContext creates the page
    /// only when none exists yet.
    /// </summary>
    private void ReturnTo(object sender, WindowEventArgs args)
    {
        // set datacontext for page reload
        this.SetMainWindowDataContext();
    }
    /// <summary>
    /// Runs synchronously despite its name. It logs the current ticket and capabilities, builds all
    /// models and view models, and then binds the page.
    /// </summary>
    private void PSAShowAdvancedSettingsAsync(IPrinterExtensionEventArgsBase psaContextSettings)
    {
        _log.I(_performanceMeasurement.GetCurrentTime() + $" Begin Show ShowAdvancedSettingsAsync");
        this._logPrintSchema.LogPrintSchemaTicket(psaContextSettings.PrinterTicketXml, psaContextSettings.PrinterCapabilityXml, "", "PSAShowAdvancedSettingsAsync");
        
        // PSAInitialize must come first, because SetMainWindowDataContext binds the
        // _mainWindowViewModel it creates.
        this.PSAInitialize();
        
        this.SetMainWindowDataContext();
        _log.I(_performanceMeasurement.GetCurrentTime() + $"End Show ShowAdvancedSettingsAsync");
    }
    /// <summary>
    /// Handles OK. When any component is invalid, the page scrolls to the first invalid one and
    /// nothing is saved. Otherwise it shows progress, disables OK and resolves a rendering-engine
    /// change. The ticket generation, persistence, save, validation and close are then queued on
    /// the dispatcher.
    /// </summary>
    private async Task OnOKButtonClickedAsync(object obj)
    {
        this._log.D(@"MainWindow OK button Clicked ");
        try
        {
            if (this.IsValidAllComponent(out IValidationCheckable? invalidComponent))
            {
                this.MainPageView.ShowProgress(true);

                // Disabling OK before the await keeps a second click from starting another save
                // while the popup or the queued work is pending.
                _mainWindowViewModel.IsOKButtonEnabled = false;
                await DriverEngineFlowControl();

                // The remaining steps run at low priority on the window's dispatcher, after
                // higher-priority work that is already pending. Exceptions thrown inside this
                // delegate happen later, outside the try block here.
                _currentWindowWrapper.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, delegate
                {
                    XElement uiPt = _printTicketMaker.GenerateTicket();

                    // Adjusts the job account id entry in the generated ticket before it is logged
                    // and saved.
                    _printTicketMaker.SpecialCaseForJobAccountId(uiPt);
                    // Job storage, job variables and PDF pass-through are written to persistence
                    // before the ticket is applied.
                    PushPropertiesToPersistence();
                    this._logPrintSchema.LogPrintSchemaTicket(uiPt, null, "", "OnOKButtonClickedAsync");
                    this._mainWindowViewModel.PresetViewmodel.SaveSelectedPreset();
                    this.PSASaveFinalPT(this._iPrinterExtensionEventArgsModel, uiPt);

#pragma warning disable PSARF002

                    this._log.D("PT saved successful");

                    // The session's ticket is updated only when validation passes; on failure this
                    // is logged and the window still closes without updating the session.
                    if (_iPrinterExtensionEventArgsModel.PrintTicket.Validate().Validated)
                    {
                        this._iPrinterExtensionEventArgsModel.Session.UpdatePrintTicket(this._iPrinterExtensionEventArgsModel.PrintTicket);
                        this._log.D("PT Validation successful");
                    }
                    else
                    {
                        this._log.D("PT Validation FAIL!");
                    }

                    this._log.D("Close - start");
                    // close MainWindow
                    _currentWindowWrapper.Close();
                    this._log.D("Close - End");
#pragma warning restore PSARF002

                    this._log.D(@"OnOKButtonClickedAsync - End");
                });
            }
            else
            {
                // invalidComponent is non-null here because IsValidAllComponent sets it whenever
                // it returns false.
                this.MainPageView.ScrollToTarget(invalidComponent);
            }
        }
        catch (Exception ex)
        {
            this._log.E(ex);
        }
    }

   /// <summary>
   /// Acts only when a rendering-engine component exists and its selection differs from its initial
   /// value. It then waits until the user closes the information popup and updates the
   /// rasterization status. The selected engine is written to the configuration only after that
   /// update succeeds.
   /// </summary>
   private async Task DriverEngineFlowControl()
    {
        var renderingEngineComponent = _mainWindowViewModel.ComponentCollection.OfType<IRenderingEngineComponentVM>().FirstOrDefault();

        if (renderingEngineComponent != null)
        {
            if(renderingEngineComponent.InitialValue == renderingEngineComponent.SelectedItem)
            {
                this._log.I(@"There are no changes on the rendering engine selected");
                return;
            }

            this._log.I(@"Rendering engine popup will be opened");
            // Awaiting the popup keeps the OK flow paused until the user closes it by either
            // button.
            await CreateAndShowInformationalPopUp();

            var isSuccess = renderingEngineComponent.UpdateRasterizationStatus();
            if (!isSuccess)
            {
                this._log.E("Failed to update rasterization status for rendering engine.");
                // On failure the configuration is not changed, but the OK flow still goes on to
                // save the ticket.
                return;
            }
            if (renderingEngineComponent.SelectedItem.Name.AsXName.LocalName == null)
            {
                this._log.E("SelectedItem is null for rendering engine component.");
                return;
            }
            // The local name of the selected option is what gets stored as the rendering engine.
            _configManager.SetRenderingEngine(renderingEngineComponent.SelectedItem.Name.AsXName.LocalName);
        }
    }

    /// <summary>
    /// Returns a task that completes when the popup is closed by its close command or its OK
    /// command. TrySetResult lets both paths complete the same task without throwing if it has
    /// already been completed.
    /// </summary>
    private Task CreateAndShowInformationalPopUp()
    {
        var tcs = new TaskCompletionSource<bool>();

        // The title and the message title both use the same localized string id.
        var renderingEngineInformationalTitle = _gpdStringDictionary.GetString("IDS_RECOMMENDED_RENDERING");
        var infoMessageForUserTitle = _gpdStringDictionary.GetString("IDS_RECOMMENDED_RENDERING");
        var infoMessageForUser = _gpdStringDictionary.GetString("IDS_NOTIFY_WINDOWS");

        _renderingEngineInfoPopupVM = new UIRenderingEngineInfoPopupVM(renderingEngineInformationalTitle,
            infoMessageForUserTitle,
            infoMessageForUser);

        // The default commands are cleared so that the only button is the OK command added below.
        _renderingEngineInfoPopupVM.Commands.Clear();

        _renderingEngineInfoPopupVM.CloseCommand = new RelayCommand(null,
            delegate(object _)
            {
                // GoBackward closes the modal before the waiting task is released.
                _popupManager.GlobalPopupServices.ModalService.GoBackward(false);
                tcs.TrySetResult(true);
            });

        _renderingEngineInfoPopupVM.Commands.Add(new FeaturePopupCommand(Namespaces.PSNS.Ns0000.IDS_OK.LocalName,
                new RelayCommand(null,
                    delegate(object _)
                    {
                            _popupManager.GlobalPopupServices.ModalService.GoBackward(false);
                        tcs.TrySetResult(true);
                    }),
                true,
                _gpdStringDictionary));

        // The popup is only shown here; the returned task stays incomplete until one of the two
        // commands runs.
        _popupManager.ShowPopupDialog(_renderingEngineInfoPopupVM);

        return tcs.Task;
    }
    
    /// <summary>
    /// Writes the user's choices into the printer's persistence cache in a fixed order and then
    /// saves the cache XML once. Job variables come first, then job storage and PIN, then PDF
    /// pass-through.
    /// </summary>
    private void PushPropertiesToPersistence()
    {
        var queueName = _compositionModel.PrinterExtensionArgs.QueueName;
        var persistenceCache = _persistenceManager.GetPersistenceCacheWrapper(queueName);
        PushJobStoragePropertiesToPersistence(persistenceCache);
        PushPdfPasstroughActivatedToPersistence(persistenceCache);
        _persistenceManager.Save(queueName, persistenceCache.Xml);
    }

    /// <summary>
    /// Does nothing when the PDF pass-through feature is absent. Otherwise it stores the Enabled
    /// name when the Enabled option is selected and the Disabled name for any other option.
    /// </summary>
    private void PushPdfPasstroughActivatedToPersistence(IXmlPersistenceCacheWrapper persistenceCache)
    {
        if (!_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated))
        {
            return;
        }

        var pdfPassthroughActivated = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated];
        var pdfPassthroughActivatedNode = persistenceCache.CreateOrGetPersistenceNode(Namespaces.PSNS.Ns0000.PagePdfPassthroughActivated.LocalName);

        pdfPassthroughActivatedNode.Value = pdfPassthroughActivated.SelectedItem.Name == Namespaces.PSNS.Ns0000.Enabled ? Namespaces.PSNS.Ns0000.Enabled.LocalName : Namespaces.PSNS.Ns0000.Disabled.LocalName;
    }

    private void PushJobStoragePropertiesToPersistence(IXmlPersistenceCacheWrapper persistenceCache)
    {
        SetJobVarsAttributes(persistenceCache);
        SetJobStorageAttributes(persistenceCache);
    }

    /// <summary>
    /// Writes the job storage and job PIN persistence nodes from the JobStoragePrivateSecure
    /// feature and returns early when that feature is absent. Booleans are stored as the lowercase
    /// strings "true" and "false".
    /// </summary>
    private void SetJobStorageAttributes(IXmlPersistenceCacheWrapper persistenceCache)
    {
        string ToPsaString(bool i)
        {
            return i ? "true": "false";
        }

        if (!_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Namespaces.PSNS.Ns0000.JobStoragePrivateSecure))
        {
            return;
        }

        var jobStoragePrivateSecure = _compositionModel.DicPartViewModel.FeatureDictionary[Namespaces.PSNS.Ns0000.JobStoragePrivateSecure];
        var jobStorageNode = persistenceCache.CreateOrGetPersistenceNode(Namespaces.PSNS.Ns0000.JobStorage.LocalName);
        // Storage counts as active for every option except PrivateSecureOff.
        var isJobStorageActivatedBool = ToPsaString(jobStoragePrivateSecure.SelectedItem.Name != Namespaces.PSNS.Ns0000.PrivateSecureOff);

        _compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(Namespaces.PSNS.Ns0000.UI_DeleteFromJobStorageToggle, out var UI_DeleteFromJobStorageToggle);

        // The separate delete toggle wins when present, being true only when it is On. Without it,
        // delete-on-print is true only when the PrivateSecureDelete option is selected.
        var isDeleteOnPrintBool = UI_DeleteFromJobStorageToggle != null
            ? ToPsaString(UI_DeleteFromJobStorageToggle.SelectedItem.Name == Namespaces.PSNS.Ns0000.On)
            : ToPsaString(jobStoragePrivateSecure.SelectedItem.Name == Namespaces.PSNS.Ns0000.PrivateSecureDelete);

        // Whether the feature offers an IPP option decides which attribute set is written,
        // regardless of which option is selected.
        var useIpp = jobStoragePrivateSecure.Items.FirstOrDefault(x => x.Name == Namespaces.PSNS.Ns0000.JobStoragePrivateSecureIpp);

        if (useIpp != null)
        {
            // With an IPP option, both the active and the delete flags are written together with
            // an IPP marker. Otherwise only a Dpb marker is written and neither flag is stored.
            jobStorageNode.AddAttribute(Namespaces.PSNS.Ns0000.JobStorageDune.LocalName, isJobStorageActivatedBool);
            jobStorageNode.AddAttribute(Namespaces.PSNS.Ns0000.JobDeleteJobStorageDune.LocalName, isDeleteOnPrintBool);
            jobStorageNode.AddAttribute(Namespaces.PSNS.Ns0000.JobStoragePrivateSecureIpp.LocalName, "true");
        }
        else
        {
            jobStorageNode.AddAttribute(Namespaces.PSNS.Ns0000.JobStoragePrivateSecureDpb.LocalName, "true");
        }

        // json key_valid
        jobStorageNode.AddAttribute("Valid", "true");

        // The PIN node is touched only when a JobPin parameter exists.
        if (_compositionModel.DicPartViewModel.ParameterDictionary.TryGetValue(Namespaces.PSNS.Ns0000.JobPin, out var jobPinParamPartViewModel))
        {
            var jobPin = persistenceCache.CreateOrGetPersistenceNode(Namespaces.PSNS.Ns0000.JobPin.LocalName);

            // Example: with a secure option selected and PIN parameter value "1234", the node gets
            // the feature name with the option name, the PIN name with "1234", and Valid "true".
            if (jobStoragePrivateSecure.SelectedItem.Name.LocalName != Namespaces.PSNS.Ns0000.PrivateSecureOff.LocalName)
            {
                jobPin.AddAttribute(jobStoragePrivateSecure.Name.LocalName, jobStoragePrivateSecure.SelectedItem.Name.LocalName);
                jobPin.AddAttribute(jobPinParamPartViewModel.Name.LocalName, (string)jobPinParamPartViewModel.Value);
                jobPin.AddAttribute("Valid", "true"); // json key_valid
            }
            else
            {
                // When storage is off, the node is cleared so no stale PIN remains, and it is
                // marked Valid "false".
                jobPin.ClearNode();
                jobPin.AddAttribute("Valid", "false"); // json key_valid false
            }
        }
    }

    /// <summary>
    /// Rewrites the job variables node from scratch. It needs the JobVars property and both the
    /// user-name and job-name features, and returns without changes if any of them is missing. The
    /// node is cleared first, so attributes from an earlier save never remain.
    /// </summary>
    private void SetJobVarsAttributes(IXmlPersistenceCacheWrapper wrapper)
    {
        if (!_compositionModel.DicPartViewModel.PropertyDictionary.ContainsKey(Namespaces.PSNS.Ns0000.JobVars))
        {
            return;
        }

        _compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(Namespaces.PSNS.Ns0000.JobStorageUserName, out var userNameParamPartViewModel);
        _compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(Namespaces.PSNS.Ns0000.JobStorageJobName, out var jobNameParamPartViewModel);

        if (userNameParamPartViewModel == null || jobNameParamPartViewModel == null)
        {
            return;
        }

        var jobVarsPropertyViewModel = _compositionModel.DicPartViewModel.PropertyDictionary[Namespaces.PSNS.Ns0000.JobVars];
        var jobVars = wrapper.CreateOrGetPersistenceNode(Namespaces.PSNS.Ns0000.JobVars.LocalName);

        jobVars.ClearNode();

        var jobName = jobVarsPropertyViewModel.Properties[Namespaces.PSNS.Ns0000.JobName];
        var userName = jobVarsPropertyViewModel.Properties[Namespaces.PSNS.Ns0000.UserName];

        // The selected option names of both features are stored, followed by the user name value.
        jobVars.AddAttribute(userNameParamPartViewModel.Name.LocalName, userNameParamPartViewModel.SelectedItem.Name.LocalName);
        jobVars.AddAttribute(jobNameParamPartViewModel.Name.LocalName, jobNameParamPartViewModel.SelectedItem.Name.LocalName);
        jobVars.AddAttribute(userName.Name.LocalName, (string)userName.Value);

        // empty check
        if (!jobName.Value.AsString.Equals(this._gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_AUTOMATIC.LocalName)))
        {
            jobVars.AddAttribute(jobName.Name.LocalName, (string)jobName.Value);
        }

        jobVars.AddAttribute("Valid", "true"); // json key_valid
    }

    /// <summary>
    /// Applies the generated ticket to the event-args model and logs the ticket before and after.
    /// The out results are discarded. A failure is logged at info level and swallowed, so the OK
    /// flow still goes on to validation and closing.
    /// </summary>
    private void PSASaveFinalPT(IPrinterExtensionEventArgsBase pEventArgs, XElement uiPt)
    {
#pragma warning disable PSARF002

        this._log.I(_performanceMeasurement.GetCurrentTime() + " Applying Final PT");
        this._logPrintSchema.LogPrintSchemaTicket(pEventArgs.PrinterTicketXml, null, "", "PSASaveFinalPT");

        try
        {
            this._iPrinterExtensionEventArgsModel.SetPrinterTicketXml(pEventArgs, uiPt, out _, out _);
            this._logPrintSchema.LogPrintSchemaTicket(pEventArgs.PrinterTicketXml, null, "", "PSASaveFinalPT");
        }
        catch (Exception e)
        {
            this._log.I("Failed to save final pt: " + e.Message);
        }
        this._log.I(_performanceMeasurement.GetCurrentTime() + " Applied Final PT");
    }

    /// <summary>
    /// Closes without generating a ticket or writing persistence, so the session keeps its original
    /// ticket.
    /// </summary>
    private void OnCancelButtonClicked(object obj)
    {
        // close MainWindow
        _currentWindowWrapper.Close();
    }
    /// <summary>
    /// Builds all models and view models in phases: create models, initialize them from the
    /// event-args model, create view models, initialize them, then set up constraints and
    /// MainWindowViewModel. Finally it wires the OK and Cancel commands. Any exception is logged
    /// and the remaining steps are skipped, including the command wiring.
    /// </summary>
    private void PSAInitialize()
    {
        try
        {
            this._log.I(_performanceMeasurement.GetCurrentTime() + " Creating Models - Started");
            UCDEModel ucdeModel = new(_string);
            PrintSchemaAggregation printSchemaAggregation = new(_log, _string);
            IXVEVO.PSA.V4.SharedLib.Model.DeviceTabModel deviceTabModel = new(ucdeModel, _string);
            CompositionModel compositionModel = new(deviceTabModel);

            // Stored for the persistence push methods used by the OK path.
            this._compositionModel = compositionModel;

            PresetModelParser parser = new PresetModelParser(this._log, this._gpdStringDictionary, this._enumExtension);
            PresetManager presetManager = new(this._log, _queue, deviceTabModel, compositionModel, this._string, _fileMan, this._package, this._path, this._xElement, parser);
            SettingsPopupModel settingsPopupModel = new(_enumExtension, compositionModel, this._string);
            this._log.I(_performanceMeasurement.GetCurrentTime() + " Creating Models - Finished");

            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initializing Models - Started");

            var gpdStringPropertyMapper = new MemberInfoGetting();
            ucdeModel.Initialize(this._iPrinterExtensionEventArgsModel);
            // deviceTabModel is initialized here and again below, after the string dictionary has
            // loaded entries from the part view model dictionary.
            deviceTabModel.Initialize(this._iPrinterExtensionEventArgsModel);
            printSchemaAggregation.Initialize(this._iPrinterExtensionEventArgsModel);

            LocalizationHelper localizationHelper = new LocalizationHelper(this._log, this._string);
            ValidationHelper validationHelper = new ValidationHelper();
            // FeaturesToDisable from the driver configuration is passed in here, so disabled
            // features are handled when the part view models are built.
            PartViewModelDictionary partViewModelDictionary = new PartViewModelDictionary(printSchemaAggregation.CapabilityModel,
                gpdStringPropertyMapper,
                this._gpdStringDictionary,
                this._log,
                localizationHelper,
                _string,
                _xElement,
                validationHelper,
                _driverConfig.FeaturesToDisable);

            // LoadFrom must run after the part view model dictionary exists and before the models
            // that follow are initialized.
            this._gpdStringDictionary.LoadFrom(partViewModelDictionary);
            deviceTabModel.Initialize(this._iPrinterExtensionEventArgsModel);
            PaperSizeModelFactory paperSizeModelFactory = new(this._string);
            // The composition model receives the models initialized above; the component, preset
            // and constraint objects built later read from it.
            compositionModel.Initialize(this._iPrinterExtensionEventArgsModel, ucdeModel, printSchemaAggregation, partViewModelDictionary, paperSizeModelFactory);
            presetManager.Initialize(this._iPrinterExtensionEventArgsModel);
            settingsPopupModel.Initialize(this._iPrinterExtensionEventArgsModel);

            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initializing Models - Finished");

            this._log.I(_performanceMeasurement.GetCurrentTime() + " Creating ViewModels - Started");
            MainWindowEnvironment mainWindowenvironment = new();
            this._mainWindowViewModel = new MainWindowViewModel(this._gpdStringDictionary, this._log, mainWindowenvironment, this._string);
            DirectoryHelper directoryHelper = new(this._directoryWrapper, this._path, this._appdata);
            this._printTicketMaker = new PrintTicketMaker(this._queue, compositionModel, deviceTabModel, directoryHelper, this._string, this._path,
                this._storageFolder,
                this._xElement,
                this._encoding,
                this._math);

            PrintSchemaBooleanTrueValueDictionary booleanTrueValueDictionary = new();
            GlobalPopupServices globalPopUpServices = new();
            // One PopupManager is shared by the presets, device tab, preview, components and the
            // rendering-engine popup in the OK path.
            this._popupManager = new PopupManager(globalPopUpServices);

            DoubleWrapper doubleWrapper = new DoubleWrapper();
            var unitValue2MM = new IXVEVO.PSA.V4.DCALib.View.Converters.UnitValue2MM();
            var registryWrapper = new RegistryWrapper();

            // The component view model dictionary gathers most services and models; it is
            // initialized later, after the preset view model, which it receives.
            ComponentViewModelDictionary componentVMDictionary = new(compositionModel, presetManager, deviceTabModel, settingsPopupModel, this._mainWindowViewModel,
                this._log, _queue, _string, _enumExtension, localizationHelper, this._gpdStringDictionary,
                booleanTrueValueDictionary, new SizeToRangeDataVM(), new SizeToRangeDataVM(), validationHelper, _popupManager,
                _fileMan, _regex, _package, _path, _cultureInfo, _xElement, _encoding, _convert, _unitsHelper, this._math, doubleWrapper ,
                unitValue2MM, this._xmlManager, this._settings, this._persistenceManager, this._int, this._callingApplicationHelper, registryWrapper, _configManager);
            SearchUIFeatureViewModel searchUIFeatureViewModel = new(compositionModel, componentVMDictionary, gpdStringPropertyMapper, _string);

            UIPresetPopupVM presetPopupVM =
                new UIPresetPopupVM(compositionModel, componentVMDictionary, this._printTicketMaker, this._gpdStringDictionary, validationHelper, _log, _string);

            PopupCommandConfigurator popupCommandConfigurator = new PopupCommandConfigurator( this._gpdStringDictionary);

            UIMessagePopupVM deletePopupVM = new UIMessagePopupVM(
                this._gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_DELETE.LocalName),
                string.Empty);

            UIMessagePopupVM restorePopupVM = new UIMessagePopupVM(
                this._gpdStringDictionary.GetString(Namespaces.PSNS.Ns0000.IDS_RESTORE_PRESET_TITLE.LocalName), string.Empty);

            PresetViewModel presetViewModel = new(compositionModel, componentVMDictionary, presetManager, this._gpdStringDictionary,
                _popupManager, _log, this._string, _regex, this._convert, _persistenceManager,
                presetPopupVM,
                deletePopupVM,
                restorePopupVM, popupCommandConfigurator
            );
            AssemblyWrapper assemblyWrapper = new();

            FWVersionChecker fwVersionChecker = new FWVersionChecker(_persistenceManager, _cultureInfo, _log, assemblyWrapper, _path);

            DeviceTabViewModel deviceTabViewModel = new(compositionModel, deviceTabModel, settingsPopupModel, componentVMDictionary, this._gpdStringDictionary, _popupManager,
                localizationHelper, this._string, _log, booleanTrueValueDictionary, fwVersionChecker);

            // The USB helper, already initialized with the printer name in PrintSupportAppEvent,
            // is initialized again with the queue name before the preview view model uses it.
            this._usbDeviceHelper.Initialize(this._iPrinterExtensionEventArgsModel.QueueName);
            PreviewVM previewVM = new(this._gpdStringDictionary, compositionModel, presetManager, componentVMDictionary, this._log,
            this._clickNetComService, this._string,
                this._version, this._math, doubleWrapper , _popupManager , this._usbDeviceHelper);
            VMConstant vmConstant = new VMConstant(compositionModel, this._math);
            ToleranceHelper toleranceHelper = new ToleranceHelper();
            CoreApplicationWrapper coreApplicationWrapper = new CoreApplicationWrapper(this._currentWindowWrapper);
            PreviewCanvasVM previewCanvasVM = new(compositionModel, previewVM, vmConstant, toleranceHelper, coreApplicationWrapper);
            PreviewPageVM previewPageVM = new(previewVM, previewCanvasVM, vmConstant, settingsPopupModel, this._math, coreApplicationWrapper);
            this._log.I(_performanceMeasurement.GetCurrentTime() + " Creating ViewModels - Finished");

            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initialize ViewModels - Started");

            // The initialization order follows dependencies: the canvas first, then the ticket
            // maker, search, presets and components with presets passed in, the device tab, and
            // the preview with its page and canvas.
            previewCanvasVM.Initialize(settingsPopupModel, new SizeToRangeDataVM());
            this._printTicketMaker.Initialize(this._iPrinterExtensionEventArgsModel);
            searchUIFeatureViewModel.Initialize(this._iPrinterExtensionEventArgsModel);
            presetViewModel.Initialize(this._iPrinterExtensionEventArgsModel);
            componentVMDictionary.Initialize(this._iPrinterExtensionEventArgsModel, presetViewModel);
            deviceTabViewModel.Initialize(this._iPrinterExtensionEventArgsModel);
            previewVM.Initialize(this._iPrinterExtensionEventArgsModel, previewPageVM, previewCanvasVM);
            SummaryViewModel summaryViewModel = new(componentVMDictionary);

            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initialize ViewModels - Finished");

            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initializing MainWindowViewModel - Started");
            LinearizedFeaturePartVMDictionary dic = new(compositionModel, _string);
            // Each special constraint and the constraint view model get their own ConstraintSet
            // from this factory.
            Func<IConstraintSet> constraintSetFactory = () => new ConstraintSet(this._string, this._xElement, this._log);
            List<ISpecialConstraints> specialConstraints = new()
            {
                new JobUserResolutionConstraint(_log, compositionModel, dic, presetManager, _enumExtension, _string, _convert, constraintSetFactory()),
                new InputBinConstraint(_log, compositionModel, dic, presetManager, _enumExtension, _string, _convert, constraintSetFactory()),
                new FolderConstraint(_log, compositionModel, dic, presetManager, _enumExtension, _string, _convert, new XmlDeviceConstraintsWrapper(),
                    constraintSetFactory()),
                new GlossEnhancerConstranit(_log, compositionModel, dic, presetManager, _enumExtension, _string, _convert, new XmlDeviceConstraintsWrapper(),
                    constraintSetFactory()),
                new BorderlessConstraint(_log, compositionModel, dic, presetManager, _enumExtension, _string, _convert, new XmlDeviceConstraintsWrapper(),
                    constraintSetFactory()),
                new JobUserMarginConstraint(_log, this._settings, compositionModel, dic, presetManager, _enumExtension, _string, _convert,
                    _persistenceManager, _callingApplicationHelper, new XmlDeviceConstraintsWrapper(),
                    constraintSetFactory()),
                new ScalingConstraint(_log, compositionModel, this._string)

            };

            ConstraintViewModel constraintViewModel = new(_log, dic, _string, specialConstraints, constraintSetFactory());
            // Constraints are set up with the composition model, presets and the linearized part
            // dictionary before MainWindowViewModel receives the constraint view model.
            constraintViewModel.InitializeConstraints(compositionModel, _queue, _callingApplicationHelper, dic, deviceTabModel, presetManager, _enumExtension, _fileMan, this._package, this._path, this._convert);
            ColorWrapper colorWrapper = new ColorWrapper();
            // Sets up a process-wide singleton that gives views access to the preview view model
            // and formatting helpers; it must be ready before the page is bound.
            VAccessToMVMSingleton.Init(new VAccessToMVM(_gpdStringDictionary, previewVM, _string, _dateTimeWrapper, _cultureInfo, _convert, colorWrapper, _math, doubleWrapper, _enumExtension, _int));
            this._mainWindowViewModel.Initialize(compositionModel, constraintViewModel, presetViewModel, previewVM, searchUIFeatureViewModel, deviceTabViewModel, componentVMDictionary, summaryViewModel);
            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initializing MainWindowViewModel - Finished");

            this._logPrintSchema.LogPrintSchemaTicket(this._iPrinterExtensionEventArgsModel.PrinterTicketXml, this._iPrinterExtensionEventArgsModel.PrinterCapabilityXml, "", "PSAInitialize");

            // The OK command starts the async handler without awaiting it; errors inside its try
            // block are logged by that handler.
            this._mainWindowViewModel.OKButtonClickedCommand = new RelayCommand(null,
                 delegate (object obj)
                 {
                     _ = OnOKButtonClickedAsync(obj);
                 });

            this._mainWindowViewModel.CancelButtonClickedCommand = new RelayCommand(null,
                delegate (object obj)
                {
                    OnCancelButtonClicked(obj);
                });
        }
        catch (Exception excp)
        {
            // A failure is logged with the exception under the start message of the main view
            // model phase, whichever phase actually failed.
            this._log.I(_performanceMeasurement.GetCurrentTime() + " Initializing MainWindowViewModel - Started", excp);
        }
    }
    /// <summary>
    /// Creates the page only once. On the first call a Frame is navigated to MainPage, set as the
    /// window content and its page kept. Every call then hides the progress display and binds
    /// MainWindowViewModel as the page's DataContext.
    /// </summary>
    private void SetMainWindowDataContext()
    {
        if (this.MainPageView == null)
        {
            Frame frame = new Frame();

            Type pageType = typeof(MainPage);

            frame.Navigate(pageType);

            _currentWindowWrapper.SetContent(frame);

            if (frame.Content is MainPage mainPageView)
            {
                this.MainPageView = mainPageView;
            }
        }

        this.MainPageView.ShowProgress(false);
        this.MainPageView.DataContext = this._mainWindowViewModel;
    }

    /// <summary>
    /// Returns false and the first component whose IsComponentValid is false, stopping the scan
    /// there. Items that are not IValidationCheckable count as valid, and an empty collection gives
    /// true with a null component.
    /// </summary>
    private bool IsValidAllComponent(out IValidationCheckable? invalidComponent)
    {
        bool result = true;
        invalidComponent = null;

        foreach (var item in _mainWindowViewModel.ComponentCollection)
        {
            if (item is IValidationCheckable validationCheckable)
            {
                if (!validationCheckable.IsComponentValid)
                {
                    result = false;
                    invalidComponent = validationCheckable;
                    break;
                }
            }

        }

        return result;
    }
}
