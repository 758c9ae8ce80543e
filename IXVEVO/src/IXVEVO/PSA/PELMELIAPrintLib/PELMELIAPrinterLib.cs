/*
 * Serves as the activation entry point of the print support app and picks a window or action by
 * activation kind. Settings activation builds a settings window on the shared main window wrapper,
 * scales it and exits the whole process when it closes; job activation passes wrapped job
 * arguments to the service window library along with the current thread's dispatcher queue; a
 * toast click opens a web page and then exits the app. It also copies the default config file into
 * local app data when it is missing, reports the process id and forwards ShowWindow calls. The
 * numeric result lets the caller tell a toast activation from every other case.
 */
using IXVEVO.PSA.PSALib;
using IXVEVO.PSA.PSALib.Interfaces;
using IXVEVO.PSA.V4.DCALib;
using IXVEVO.PSA.V4.DCALib.Utility;
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.UI.Text;
using Windows.ApplicationModel.Activation;
using Windows.Foundation.Metadata;
using Windows.Graphics;
using Windows.UI.ApplicationSettings;
using static System.Net.Mime.MediaTypeNames;
using ICurrentWindowWrapper = PelbeVex.Wrappers.Interfaces.ICurrentWindowWrapper;
using Microsoft.UI.Xaml.Media.Imaging;
using PelbeVex.Enums;
using Microsoft.UI.Dispatching;
using WinRT.Interop;
using Windows.System;
using Microsoft.UI.Xaml.Controls;
using PelbeVex;
using Windows.Devices.Printers.Extensions;
using System.Net.Http;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    /// <summary>
    /// Keeps every injected service in a readonly field; most of them are only passed on to the
    /// settings window built during settings activation.
    /// </summary>
    public sealed class PELMELIAPrinterLib : IHPPSAPrinterLib
    {
        private readonly ICommonUtil _commonUtil;
        private readonly IPSALogger _log;
        private readonly IFileSystemManager _fileManager;
        private readonly IPathWrapper _path;
        private readonly IApplicationDataWrapper _applicationData;
        private readonly ICurrentProcessWrapper _currentProcess;
        private readonly ICurrentWindowWrapper _mainWindow;
        /// <summary>
        /// Upper bound, in seconds, on how long InitializeConfigFiles blocks while the
        /// configuration file is copied.
        /// </summary>
        private const int CopyConfigTimeOutSeconds = 2;
        private readonly IClickNetComService _clickNetComService;
        private readonly IStringWrapper _string;
        private readonly ICurrentApplicationWrapper _application;
        /// <summary>
        /// Separate from _applicationData though of the same type: this one goes to the settings
        /// window, while _applicationData locates AppConfig.xml.
        /// </summary>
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

        public PELMELIAPrinterLib(IPSALogger logger, ICommonUtil common, IFileSystemManager fileman, IPathWrapper path, IApplicationDataWrapper applicationData, ICurrentProcessWrapper currentProcess, ICurrentWindowWrapper currentWindow, IClickNetComService clickNetComService, IStringWrapper s, ICurrentApplicationWrapper application, IWrapperFactory wrapperFactory, IApplicationDataWrapper appData, IVersionWrapper version, IQueueHelper queue, IXmlManager xmlManager, IXElementWrapper xElement, IDirectoryWrapper directory, IGPDStringDictionary gpdStringDictionary, IPackageWrapper package, IStorageFolderWrapper storageFolder, IDateTimeWrapper dateTime, ICultureInfoWrapper cultureInfo, IConvertWrapper convert, IPersistenceManager persistenceManager, IPrintXmlHelper printXmlHelper, IConfigManager configManager, IServiceWindowPrinterLib serviceWindowPrinterLib)
        {
            _log = logger;
            _commonUtil = common;
            _fileManager = fileman;
            _path = path;
            _applicationData = applicationData;
            _currentProcess = currentProcess;
            _mainWindow = currentWindow;
            _clickNetComService = clickNetComService;
            _string = s;
            _wrapperFactory = wrapperFactory;
            _application = application;
            _appData = appData;
            _version = version;
            _queue = queue;
            _xmlManager = xmlManager;
            _xElement = xElement;
            _directory = directory;
            _gpdStringDictionary = gpdStringDictionary;
            _package = package;
            _storageFolder = storageFolder;
            _dateTime = dateTime;
            _cultureInfo = cultureInfo;
            _convert = convert;
            _persistenceManager = persistenceManager;
            _printXmlHelper = printXmlHelper;
            _configManager = configManager;
            _serviceWindowPrinterLib = serviceWindowPrinterLib;
        }

        #region Launch application
        public int ApiProcessID()
        {
            return _currentProcess.GetCurrentProcessId();
        }

        /// <summary>
        /// Copies only when AppConfig.xml is absent from the local folder, so an existing
        /// configuration there is left untouched by this method.
        /// </summary>
        public void InitializeConfigFiles()
        {
            //Copy config file from User profile if not exists
            if (!_fileManager.Exists(_path.Combine(_applicationData.GetCurrentLocalFolderPath(), "AppConfig.xml")))
            {
                // Blocks for at most two seconds; if the copy is slower, Wait returns false and
                // the method returns while the copy may still be running, and a faulted copy
                // surfaces as an AggregateException from Wait.
                _commonUtil.CopyConfigurationFile().Wait(TimeSpan.FromSeconds(CopyConfigTimeOutSeconds)); ;
            }
        }

        /// <summary>
        /// Returns ACT_KIND_TOASTNOTIFICATION only for a toast activation; null args, other kinds,
        /// args of an unexpected type for their kind and any caught exception all end at
        /// ACT_KIND_DEFAULT.
        /// </summary>
        public int OnActivatedLibCall(IActivatedEventArgs args)
        {
            try
            {
                _log.I("Entering OnActivatedLibCall method");
                if (args != null && args.Kind == ActivationKind.PrintSupportSettingsUI)
                {
                    // Handle device settings and activation
                    if (args is Windows.Graphics.Printing.PrintSupport.PrintSupportSettingsActivatedEventArgs settingsArgs)
                    {
                        // The settings window receives the same main window wrapper it is stored
                        // in, together with the services it needs.
                        _mainWindow.CurrentWindow = new IXVEVO.PSA.V4.DCALib.SettingsWindow(settingsArgs, _log, _path, _fileManager, _string, _commonUtil, _appData, _clickNetComService, _mainWindow, _version, _queue, _xmlManager, _xElement, _directory, _gpdStringDictionary, _package, _storageFolder, _dateTime, _cultureInfo, _convert, _persistenceManager, _printXmlHelper, _configManager);
                        _mainWindow.Closed += OnWindowClosed; // exit the process completely when the window is closed to reset the static objects 

                        // Starts from a 752 by 800 base size, which the helper scales by the
                        // window's DPI and text scale factors; both factors come back through out
                        // parameters so they can be logged next to the result.
                        SizeInt32 settingsWindowSize = WindowSizeHelper.GetScaledSize(_mainWindow.CurrentWindow, 752, 800, out var dpiScale, out var textScale);
                        _log.I($"SettingsWindow size: dpiScale={dpiScale}, textScale={textScale}, size={settingsWindowSize.Width}x{settingsWindowSize.Height}");

                        _mainWindow.Resize(settingsWindowSize);
                        _mainWindow.Activate();

                        return (int)ActivatedExceptionCode.ACT_KIND_DEFAULT;
                    }
                }
                else if (args != null && args.Kind == ActivationKind.PrintSupportJobUI)
                {
                    // Handle print job option changes and activation
                    if (args is Windows.Graphics.Printing.Workflow.PrintWorkflowJobActivatedEventArgs printArgs)
                    {
                        _log.I("Entering PrintSupportJobUI event");
                        // Wrapping the workflow args lets the service window library work against
                        // the wrapper type instead of the platform event args.
                        var buildedArgs = new PelbeVex.Wrappers.JobActivatedArgsWrapper(printArgs);
                        // The service window library is handed the dispatcher queue of the thread
                        // that is handling this activation.
                        _serviceWindowPrinterLib.CreateAndShowServiceWindow(_wrapperFactory.GetDispatcherQueueForCurrentThread(), buildedArgs);
                        _log.I("Leaving PrintSupportJobUI event");
                        _log.I("Leaving OnActivatedLibCall method");
                        return (int)ActivatedExceptionCode.ACT_KIND_DEFAULT;
                    }
                }
                else if (args != null && args.Kind == ActivationKind.ToastNotification)
                {
                    // A failed cast leaves toastArgs null, and the null-conditional access then
                    // yields a null argument that falls to the default case.
                    var toastArgs = args as ToastNotificationActivatedEventArgs;
                    Windows.Foundation.IAsyncOperation<bool> launch;

                    // "contact" opens the contact page; "support", any other argument and a null
                    // argument all open the virtual agent page.
                    switch (toastArgs?.Argument)
                    {
                        case "contact":
                            launch = Windows.System.Launcher.LaunchUriAsync(new Uri("https://support.vendor.example/contact"));
                            break;

                        case "support":
                            launch = Windows.System.Launcher.LaunchUriAsync(new Uri("https://virtualagent.vendor.example"));
                            break;

                        default:
                            launch = Windows.System.Launcher.LaunchUriAsync(new Uri("https://virtualagent.vendor.example"));
                            break;
                    }

                    // Exits once the launch has completed; the
                    // notification click opens no window of its own.
                    launch.AsTask().ContinueWith(_ => _application.Exit(), TaskScheduler.FromCurrentSynchronizationContext());
                    // The distinct code tells the caller a toast was handled; it is returned
                    // before the launch finishes, since exiting is left to the continuation.
                    return (int)ActivatedExceptionCode.ACT_KIND_TOASTNOTIFICATION;
                }
            }
            catch (Exception e)
            {
                // Exceptions from any branch are logged and swallowed, and execution continues to
                // the default return code.
                _log.E(e);
            }
            return (int)ActivatedExceptionCode.ACT_KIND_DEFAULT;
        }
        #endregion

        /// <summary>
        /// Passes straight through to the service window library with the same dispatcher queue,
        /// message and optional correlation id.
        /// </summary>
        public void ShowWindow(PelbeVex.Wrappers.Interfaces.IDispatcherQueueWrapper dispatcherQueue, string message, string correlationId = null)
        {
            _serviceWindowPrinterLib.ShowWindow(dispatcherQueue, message, correlationId);
        }

        /// <summary>
        /// Runs when the settings window closes; it is attached only in the settings activation
        /// branch.
        /// </summary>
        private void OnWindowClosed(object? sender, Microsoft.UI.Xaml.WindowEventArgs args)
        {
            // Unsubscribe from events
            if (sender is Microsoft.UI.Xaml.Window window)
            {
                window.Closed -= this.OnWindowClosed;
            }

            // Clears the wrapper's reference to the closed window before the process is terminated
            // below.
            _mainWindow.CurrentWindow = null;

            // Terminate immediately to kill any lingering background threads from PrintSupportSource
            Environment.Exit(0);
        }
    }
}
