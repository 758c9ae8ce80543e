/*
 * Sends Windows print-support activations for a virtual printer to the right UI, and puts a
 * configuration file in place when it is missing. Every service the class uses comes in through
 * its constructor. Most are only handed on, either to the settings window it builds for a
 * settings-UI activation or, through the service-window library, to the job UI. OnActivatedLibCall
 * picks a path by activation kind. The application class in VirtualPrinterPrintSupportApplication
 * calls InitializeConfigFiles before it calls OnActivatedLibCall.
 */
using IXVEVO.PSA.PSALib;
using IXVEVO.PSA.PSALib.Utilities;
using IXVEVO.PSA.V4.DCALib;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using Windows.ApplicationModel.Activation;
using Windows.Graphics;
using Windows.Graphics.Printing.PrintSupport;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public sealed class VirtualPrinterPELMELIAPrinterLib : IHPPSAPrinterLib
    {
        private readonly ICommonUtil _commonUtil;

        private readonly IPSALogger _log;

        private readonly IFileSystemManager _fileManager;

        private readonly IPathWrapper _path;

        /// <summary>
        /// _applicationData and _appData have the same type, and the composition root passes the
        /// same instance for both. _applicationData is used here to locate AppConfig.xml, while
        /// _appData is only passed on to the settings window.
        /// </summary>
        private readonly IApplicationDataWrapper _applicationData;

        private readonly ICurrentProcessWrapper _currentProcess;

        private readonly ICurrentWindowWrapper _mainWindow;

        /// <summary>
        /// Upper bound on how long InitializeConfigFiles blocks while it waits for the
        /// configuration copy. With 2, the calling thread waits at most about two seconds.
        /// </summary>
        private const int CopyConfigTimeOutSeconds = 2; // seconds

        private readonly IClickNetComService _clickNetComService;

        private readonly IStringWrapper _string;

        private readonly ICurrentApplicationWrapper _application;

        private readonly IApplicationDataWrapper _appData;

        private readonly IVersionWrapper _version;

        private readonly IQueueHelper _queue;

        private readonly IXmlManager _xmlManager;

        private readonly IXElementWrapper _xElement;

        private readonly IDirectoryWrapper _directory;

        private readonly IGPDStringDictionary _gpdStringDictionary;

        private readonly IPackageWrapper _package;

        private readonly IStorageFolderWrapper _storageFolder;

        private readonly IDateTimeWrapper _dateTime;

        private readonly ICultureInfoWrapper _cultureInfo;

        private readonly IConvertWrapper _convert;

        private readonly IPersistenceManager _persistenceManager;

        private readonly IPrintXmlHelper _printXmlHelper;

        private readonly IConfigManager _configManager;

        private readonly IServiceWindowPrinterLib _serviceWindowPrinterLib;

        private readonly IWrapperFactory _wrapperFactory;

        /// <summary>
        /// The constructor only stores references and does not validate or call anything. A null
        /// argument therefore surfaces only when the member that uses it runs.
        /// </summary>
        public VirtualPrinterPELMELIAPrinterLib(
            IPSALogger logger,
            ICommonUtil common,
            IFileSystemManager fileman,
            IPathWrapper path,
            IApplicationDataWrapper applicationData,
            ICurrentProcessWrapper currentProcess,
            ICurrentWindowWrapper currentWindow,
            IClickNetComService clickNetComService,
            IStringWrapper s,
            ICurrentApplicationWrapper application,
            IWrapperFactory wrapperFactory,
            IApplicationDataWrapper appData,
            IVersionWrapper version,
            IQueueHelper queue,
            IXmlManager xmlManager,
            IXElementWrapper xElement,
            IDirectoryWrapper directory,
            IGPDStringDictionary gpdStringDictionary,
            IPackageWrapper package,
            IStorageFolderWrapper storageFolder,
            IDateTimeWrapper dateTime,
            ICultureInfoWrapper cultureInfo,
            IConvertWrapper convert,
            IPersistenceManager persistenceManager,
            IPrintXmlHelper printXmlHelper,
            IConfigManager configManager,
            IServiceWindowPrinterLib serviceWindowPrinterLib)
        {
            this._log = logger;
            this._commonUtil = common;
            this._fileManager = fileman;
            this._path = path;
            this._applicationData = applicationData;
            this._currentProcess = currentProcess;
            this._mainWindow = currentWindow;
            this._clickNetComService = clickNetComService;
            this._string = s;
            this._wrapperFactory = wrapperFactory;
            this._application = application;
            this._appData = appData;
            this._version = version;
            this._queue = queue;
            this._xmlManager = xmlManager;
            this._xElement = xElement;
            this._directory = directory;
            this._gpdStringDictionary = gpdStringDictionary;
            this._package = package;
            this._storageFolder = storageFolder;
            this._dateTime = dateTime;
            this._cultureInfo = cultureInfo;
            this._convert = convert;
            this._persistenceManager = persistenceManager;
            this._printXmlHelper = printXmlHelper;
            this._configManager = configManager;
            this._serviceWindowPrinterLib = serviceWindowPrinterLib;
        }

        /// <summary>
        /// Returns the id that the process wrapper reports for the current process, which is the
        /// one hosting this library.
        /// </summary>
        public int ApiProcessID()
        {
            return _currentProcess.GetCurrentProcessId();
        }

        /// <summary>
        /// Initializes the config files
        /// </summary>
        public void InitializeConfigFiles()
        {
            // The copy runs only when AppConfig.xml is missing from the app's local folder, so an
            // existing file, even an edited one, is never replaced here.
            if (!_fileManager.Exists(this._path.Combine(
                _applicationData.GetCurrentLocalFolderPath(),
                "AppConfig.xml")))
            {
                // Blocks for up to CopyConfigTimeOutSeconds. If the copy takes longer, the method
                // still returns when the wait ends, so callers cannot rely on the file existing
                // afterward.
                _commonUtil.CopyConfigurationFile().Wait(
                    TimeSpan.FromSeconds(CopyConfigTimeOutSeconds));
            }
        }

        /// <summary>
        /// Method that gets called on app activation outside from PELMELIAPrintSupportApp class
        /// Should handle all kinds of activation (print driver ui activation)
        /// </summary>
        public int OnActivatedLibCall(IActivatedEventArgs args)
        {
            // Any exception raised while building windows or opening pages goes to _log.E, and
            // control falls through to return 0. A failure therefore gives the same result as an
            // unhandled activation kind.
            try
            {
                this._log.I("Entering OnActivatedLibCall method");
                // A settings-UI activation must also be a PrintSupportSettingsActivatedEventArgs.
                // If it is not, control drops to the later kind checks, none of which match, and 0
                // is returned.
                if (args != null && args.Kind == ActivationKind.PrintSupportSettingsUI)
                {
                    if (args is PrintSupportSettingsActivatedEventArgs printArgs)
                    {
                        // The new settings window becomes the wrapper's current window, so the
                        // Resize and Activate calls below act on it.
                        this._mainWindow.CurrentWindow = new VirtualPrinterSettingsWindow(
                            printArgs,
                            this._log,
                            this._path,
                            this._fileManager,
                            this._string,
                            this._commonUtil,
                            this._appData,
                            this._clickNetComService,
                            this._mainWindow,
                            this._version,
                            this._queue,
                            this._xmlManager,
                            this._xElement,
                            this._directory,
                            this._gpdStringDictionary,
                            this._package,
                            this._storageFolder,
                            this._dateTime,
                            this._cultureInfo,
                            this._convert,
                            this._persistenceManager,
                            this._printXmlHelper,
                            this._configManager);

                        // Fixed settings window size in pixels: 752 wide and 325 high.
                        this._mainWindow.Resize(new SizeInt32(752, 325));

                        this._mainWindow.Activate();
                        return 0;
                    }
                }
                // A job-UI activation is wrapped in JobActivatedArgsWrapper. It is then handed,
                // with the current thread's dispatcher queue, to the service-window library, which
                // creates and shows that window.
                if (args != null && args.Kind == ActivationKind.PrintSupportJobUI)
                {
                    if (args is PrintWorkflowJobActivatedEventArgs printWorkFlowArgs)
                    {
                        this._log.I("Entering PrintSupportJobUI event");
                        JobActivatedArgsWrapper json = new JobActivatedArgsWrapper(printWorkFlowArgs);
                        _serviceWindowPrinterLib.CreateAndShowServiceWindow(_wrapperFactory.GetDispatcherQueueForCurrentThread(), json);
                        this._log.I("Leaving PrintSupportJobUI event");
                        this._log.I("Leaving OnActivatedLibCall method");
                        return 0;
                    }
                }
                // A toast activation opens a web page chosen by the toast's argument string, then
                // exits the application and returns 1. This is the only path that returns 1.
                if (args != null && args.Kind == ActivationKind.ToastNotification)
                {
                    // If args is not a ToastNotificationActivatedEventArgs, the null-conditional
                    // access yields null. Null matches no case and goes to default, which opens
                    // the same page as "support".
                    switch ((args as ToastNotificationActivatedEventArgs)?.Argument)
                    {
                        case "contact":
                            Windows.System.Launcher.LaunchUriAsync(new Uri("https://contact.example/contact"));
                            break;
                        case "support":
                            Windows.System.Launcher.LaunchUriAsync(new Uri("https://assistant.example"));
                            break;
                        default:
                            Windows.System.Launcher.LaunchUriAsync(new Uri("https://assistant.example"));
                            break;
                    }
                    this._application.Exit();
                    return 1;
                }
            }
            catch (Exception t)
            {
                this._log.E(t);
            }
            // Reached for null args, for kinds that are not handled, for a kind whose args have an
            // unexpected type, and after a caught exception.
            return 0;
        }

        /// <summary>
        /// Passes straight through to the service-window library. correlationId is null when the
        /// caller omits it.
        /// </summary>
        public void ShowWindow(IDispatcherQueueWrapper dispatcherQueue, string message, string correlationId = null)
        {
            _serviceWindowPrinterLib.ShowWindow(dispatcherQueue, message, correlationId);
        }
    }
}
