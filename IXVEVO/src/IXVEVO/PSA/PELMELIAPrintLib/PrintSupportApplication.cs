/*
 * Builds the whole object graph the print support UI needs, then starts it in one of two ways. The
 * main constructor creates each wrapper, helper and service by hand. It passes shared instances
 * such as the logger, file system manager, window manager and string dictionary to many consumers,
 * and finally hands them to the printer library. OnLaunched either passes a non-launch activation
 * straight to that library or, for a normal launch, creates and sizes a window, initializes config
 * files and navigates a frame. Closing that window exits the process, and unhandled exceptions are
 * only logged.
 */
using IXVEVO.PSA.PELMELIAPrintLib.HostAppConnector;
using IXVEVO.PSA.PELMELIAPrintLib.View;
using IXVEVO.PSA.PSALib.Models;
using IXVEVO.PSA.PSALib.Utilities;
using IXVEVO.PSA.V4.DCALib;
using IXVEVO.PSA.V4.DCALib.Utility;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using RalbeTia;
using PelbeVex;
using PelbeVex.Helpers.Xml;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System.Net.Http;
using System.Text;
using Windows.ApplicationModel.Activation;
using Windows.Graphics;
// Use WinUI classes instead of WPF
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.System;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    /// <summary>
    /// Main application class for PrintSupport UI window.
    /// Handles application launch, window creation, and resource management.
    /// </summary>
    public class PrintSupportApplication : IPrintSupportApplication
    {
        /// <summary>
        /// Receives the config and activation calls. The main constructor builds it last from the
        /// graph below; the test constructor receives it ready-made.
        /// </summary>
        private readonly IHPPSAPrinterLib _psaPrinterLib;
        /// <summary>
        /// Tagged "PSA" in the main constructor and shared with many of the services built below,
        /// so they write to one log stream.
        /// </summary>
        private readonly IPSALogger _log;
        /// <summary>
        /// OnLaunched fills this wrapper with a new Window. The test constructor leaves it unset,
        /// and only the non-launch path of OnLaunched runs without it.
        /// </summary>
        private readonly ICurrentWindowWrapper _currentWindow;
        /// <summary>
        /// Stays null when no action is passed; OnLaunched then leaves the frame without
        /// navigating.
        /// </summary>
        private readonly Action<Frame, string> _navigateAction; // Optional navigate action

        /// <summary>
        /// Initializes a new instance of PrintSupportApplication.
        /// Sets up all dependencies required for PSA printer application functionality.
        /// </summary>
        /// <param name="currentWindow">Wrapper for the current application window</param>
        /// <param name="navigateAction">Optional action to navigate to the initial page</param>
        public PrintSupportApplication(ICurrentWindowWrapper currentWindow, Action<Frame, string>? navigateAction = null)
        {
            _currentWindow = currentWindow;
            _navigateAction = navigateAction;
            // This one logger instance is passed to each service below that takes a logger.
            _log = new WELRATIXLogger("PSA");
            var pathWrapper = new PathWrapper();
            var fileWrapper = new FileWrapper();
            var fileCache = new FileCache(fileWrapper, _log);
            // The cache wraps the same fileWrapper the manager uses. The resulting manager is
            // shared by the XML, config, util and persistence classes and by the printer library.
            var fileSystemManager = new CachedFileSystemManager(fileWrapper, fileCache, Encoding.UTF8);
            var xElementWrapper = new XElementWrapper();
            var appDataWrapper = new ApplicationDataWrapper();
            var packageWrapper = new PackageWrapper();
            var directoryWrapper = new DirectoryWrapper();
            var storageFolderWrapper = new StorageFolderWrapper();
            var stringWrapper = new StringWrapper();
            var deviceInformationWrapper = new DeviceInformationWrapper();
            var taskWrapper = new TaskWrapper();
            var queueHelper = new QueueHelper(stringWrapper, pathWrapper, appDataWrapper, deviceInformationWrapper, taskWrapper, directoryWrapper);
            // The XML wrapper factory must exist before its own dependencies: XmlManager needs the
            // factory, CommonUtil needs XmlManager, and the factory needs CommonUtil. The
            // Initialize call below completes it later.
            var printXmlHelper = new PrintXmlHelper { };
            var xmlWrapperFactory = new XmlWrapperFactory(printXmlHelper);
            var xmlManager = new XmlManager(fileSystemManager, _log, xElementWrapper, pathWrapper, xmlWrapperFactory);
            var xmlDocumentWrapper = new XmlDocumentWrapper();
            var doubleWrapper = new DoubleWrapper();
            var configManager = new ConfigManager(_log, pathWrapper, fileSystemManager, appDataWrapper, stringWrapper, xmlManager, doubleWrapper);
            var storageFileWrapper = new StorageFileWrapper();
            var commonUtil = new CommonUtil(_log, pathWrapper, fileSystemManager, storageFileWrapper, xElementWrapper, appDataWrapper, packageWrapper, directoryWrapper, storageFolderWrapper, stringWrapper, queueHelper, xmlManager, xmlDocumentWrapper, fileWrapper, configManager);
            var xmlUtility = new PDCManager.XmlUtility();
            // This second phase of the factory setup can only run here, after commonUtil has been
            // constructed, because it receives commonUtil.
            xmlWrapperFactory.Initialize(xmlUtility, commonUtil, _log, stringWrapper);
            var dateTimeWrapper = new DateTimeWrapper();
            var cultureInfoWrapper = new CultureInfoWrapper();
            var globalizationPreferencesWrapper = new GlobalizationPreferencesWrapper();
            // One HttpClient is wrapped once and shared by RhineheartHelper, SWLSManager and
            // ClickDownloaderLauncher.
            var webClientWrapper = new WebClientWrapper(new HttpClient());
            var rhineheartHelper = new RhineheartHelper(webClientWrapper);
            var wrapperFactory = new WrapperFactory();
            var currentApplicationWrapper = new CurrentApplicationWrapper();
            // This single window manager is shared by the host connector, both popup launchers and
            // the service window library.
            var printJobWindowManager = new PrintJobWindowManager(currentApplicationWrapper);
            PSAHostAppConnector psaHostAppConnector = new PSAHostAppConnector(wrapperFactory, printJobWindowManager, _log);
            var currentProcessWrapper = new CurrentProcessWrapper();
            var netComLibraryWrapper = new NetComLibraryWrapper(_log);
            var versionWrapper = new VersionWrapper();
            var windowsIdentityWrapper = new WindowsIdentityWrapper();
            var registryWrapper = new RegistryWrapper();
            var versionChecker = new PelbeVex.HooksService.ClickVersionChecker(registryWrapper, windowsIdentityWrapper, _log);
            var launcher = new PelbeVex.HooksService.ClickLauncher(_log);
            var environmentWrapper = new EnvironmentWrapper { };
            var jsonHelper = new JsonHelper();
            var previewStatusChecker = new PelbeVex.HooksService.PreviewStatusChecker(fileSystemManager, environmentWrapper, jsonHelper, _log);
            var dontShowAgainChecker = new DontShowAgainChecker(environmentWrapper, _log, fileWrapper);
            var swlsManager = new SWLSManager(webClientWrapper, jsonHelper);
            ProcessStaticWrapper processStaticWrapper = new ProcessStaticWrapper();
            var regexWrapper = new RegexWrapper();
            var int32Wrapper = new Int32Wrapper();
            var mathWrapper = new MathWrapper();
            var encodingWrapper = new EncodingWrapper();
            var convertWrapper = new ConvertWrapper();
            var arrayWrapper = new ArrayWrapper();
            var downloader = new ClickDownloaderLauncher(pathWrapper, fileWrapper, wrapperFactory, processStaticWrapper, environmentWrapper, registryWrapper, taskWrapper, _log, webClientWrapper, regexWrapper, stringWrapper, int32Wrapper, mathWrapper, encodingWrapper, versionWrapper, arrayWrapper);
            // Gathers the version, launch, preview, don't-show-again, SWLS and download helpers
            // built just above. It is later used by SurveyUtilities, the service window library
            // and the printer library.
            var clickNetComService = new ClickNetComService(_log, netComLibraryWrapper, versionWrapper, stringWrapper, windowsIdentityWrapper, versionChecker, launcher, previewStatusChecker, dontShowAgainChecker, swlsManager, downloader);
            var surveyUtilties = new SurveyUtilities(_log, dateTimeWrapper, storageFileWrapper, cultureInfoWrapper, globalizationPreferencesWrapper, stringWrapper, rhineheartHelper, clickNetComService);

            // Initialize GpdStringDictionary
            var resourceContextWrapper = new ResourceContextWrapper();
            var resourceManagerWrapper = new ResourceManagerWrapper();
            var localLanguageProvider = new LocalLanguageProvider(_log, stringWrapper, cultureInfoWrapper, globalizationPreferencesWrapper);
            var localizationService = new LocalizationService(_log, localLanguageProvider, resourceContextWrapper, resourceManagerWrapper);
            var gpdStringDictionary = new GPDStringDictionary(_log, stringWrapper, localizationService);
            // Runs before the GetString lookups below, and before the dictionary reaches the popup
            // view models and the printer library.
            gpdStringDictionary.Initialize();

            var persistenceManager = new PersistenceManager(fileSystemManager, pathWrapper, queueHelper, _log, stringWrapper, appDataWrapper, directoryWrapper, xmlManager);
            var dontShowAgainFFWMessage = new DontShowAgainFwUpdate(persistenceManager, stringWrapper);
            var warningViewModel = new UIFWVersionWarningPopupVM(gpdStringDictionary, dontShowAgainFFWMessage);
            var fwUpdateWarningLauncher = new FWUpdateWarningLauncher(warningViewModel, wrapperFactory, printJobWindowManager, _log);
            var assemblyWrapper = new AssemblyWrapper();
            var fwVersionChecker = new FWVersionChecker(persistenceManager, cultureInfoWrapper, _log, assemblyWrapper, pathWrapper);
            // Both message buses share this lock manager, along with the same path, file, GUID,
            // environment, serializer and queue helpers; only the bus type differs.
            var locker = new FileLockManager(fileWrapper, taskWrapper);
            var guidWrapper = new GuidWrapper();
            var jsonSerializerWrapper = new JsonSerializerWrapper();
            var bgProcessMessageBus = new BgProcessMessageBus(pathWrapper, locker, guidWrapper, fileWrapper, environmentWrapper, jsonSerializerWrapper, stringWrapper, _log, wrapperFactory, queueHelper);
            var notificationTitle = gpdStringDictionary.GetString("IDS_RECOMMENDED_RENDERING");
            var notificationText = gpdStringDictionary.GetString("IDS_RECOMMENDED_RENDERING");
            var notificationStayWindows = gpdStringDictionary.GetString("IDS_NOTIFY_WINDOWS");
            var recommendRenderingMessage = new UIRenderingEngineInfoPopupVM(notificationTitle, notificationText, notificationStayWindows);
            var elevationVM = new ElevationAdvertisingLauncher(gpdStringDictionary, wrapperFactory, printJobWindowManager, _log, recommendRenderingMessage);
            var renderingEngineHelper = new RenderingEngineHelper(configManager, registryWrapper, _log);
            // PSAInterface gets the background bus. The service window library below gets the
            // foreground bus together with this PSAInterface.
            var psaInterface = new PSAInterface(psaHostAppConnector, _log, surveyUtilties, fwUpdateWarningLauncher, elevationVM, fwVersionChecker, dontShowAgainFFWMessage, bgProcessMessageBus, renderingEngineHelper);
            
            var fgProcessMessageBus = new FgProcessMessageBus(pathWrapper, locker, guidWrapper, fileWrapper, environmentWrapper, jsonSerializerWrapper, stringWrapper, _log, wrapperFactory, queueHelper);
            IServiceWindowPrinterLib psaServiceWindow = new ServiceWindowPrinterLib(_log, stringWrapper, fgProcessMessageBus, clickNetComService, wrapperFactory, printJobWindowManager, psaInterface);
            // Built last because it takes most of the graph, including the service window library.
            _psaPrinterLib = new PELMELIAPrinterLib(_log,
                commonUtil, fileSystemManager, pathWrapper, appDataWrapper, currentProcessWrapper, _currentWindow,
                clickNetComService, stringWrapper, currentApplicationWrapper, wrapperFactory, appDataWrapper, versionWrapper, queueHelper,
                xmlManager, xElementWrapper, directoryWrapper, gpdStringDictionary, packageWrapper, storageFolderWrapper,
                dateTimeWrapper, cultureInfoWrapper, convertWrapper, persistenceManager, printXmlHelper, configManager, psaServiceWindow);
        }

        // Constructor accepting IHPPSAPrinterLib for test scenarios
        public PrintSupportApplication(IHPPSAPrinterLib psaPrinterLib, IPSALogger log)
        {
            // Only the library and the logger are set on this path, so _currentWindow and
            // _navigateAction remain null.
            _psaPrinterLib = psaPrinterLib;
            _log = log;
        }

        public void OnBuild()
        {
            // No build action defined for PELMELIAPrintLib; method exists for interface compliance.
        }

        /// <summary>
        /// Called when the application is activated (for example by protocol activation).
        /// </summary>
        /// <param name="args">Activation args</param>
        public void OnActivated(Windows.ApplicationModel.Activation.IActivatedEventArgs? args)
        {
        }

        /// <summary>
        /// Called when the application is launched.
        /// </summary>
        /// <param name="appArgs">Launch activation args</param>
        public void OnLaunched(IActivatedEventArgs appArgs)
        {
            _log.I("Entering OnLaunched method");

            // Any activation that is not a plain launch, such as protocol activation, goes to the
            // library without creating a window. Config files are initialized before the library
            // handles the args.
            if (appArgs is not Windows.ApplicationModel.Activation.LaunchActivatedEventArgs launchArgs)
            {
                // Handle OnActivated path from App.xaml.cs (do not create window here)
                _psaPrinterLib.InitializeConfigFiles();
                _psaPrinterLib.OnActivatedLibCall(appArgs);
                _log.I("Leaving OnLaunched method");
                return;
            }

            // Launched path: Create window and navigate
            _currentWindow.CurrentWindow = new Window();
            // Subscribed right after the window is created, so that closing the window by any
            // means ends the process.
            _currentWindow.Closed += OnWindowClosed;
            // The base size is 1190 by 800 and the helper scales it. The dpi and text scale
            // factors it reports are only logged.
            var size = WindowSizeHelper.GetScaledSize(_currentWindow.CurrentWindow, 1190, 800, out var dpiScale, out var textScale);
            _log.I($"Window size: dpiScale={dpiScale}, textScale={textScale}, size={size.Width}x{size.Height}");

            _currentWindow.Resize(size);

            // Disable minimize and maximize on the AppWindow presenter
            _currentWindow.ExtendsContentIntoTitleBar = true;
            // The cast yields null when the presenter is not an OverlappedPresenter. In that case
            // the window keeps its minimize and maximize buttons.
            var presenter = _currentWindow.AppWindow.Presenter as OverlappedPresenter;
            if (presenter != null)
            {
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
            }
            // This first activation shows the still-empty window; the window is activated again
            // after navigation.
            _currentWindow.Activate();

            // Initialize config files after window is shown
            _psaPrinterLib.InitializeConfigFiles();

            // Existing Frame content is reused. Any other content, or none, is replaced by a new
            // Frame.
            var frame = _currentWindow.GetContent() as Frame;
            if (frame == null)
            {
                frame = new Frame();
                var previousExecutionState = launchArgs.PreviousExecutionState;
                _currentWindow.SetContent(frame);
            }

            // Navigate to the initial page with arguments
            if (frame.Content == null && _navigateAction != null)
            {
                // Navigation only happens into an empty frame, so a reused frame that already
                // shows a page keeps it. The launch arguments string is passed through unchanged.
                _navigateAction(frame, launchArgs.Arguments);
            }
            _currentWindow.Activate();
        }

        /// <summary>
        /// Runs whenever the launched window closes. It detaches itself, clears the wrapper's
        /// window reference and exits the process with code 0.
        /// </summary>
        private void OnWindowClosed(object sender, WindowEventArgs args)
        {
            // Unsubscribe from Closed event
            if (sender is Window window)
            {
                window.Closed -= OnWindowClosed;
            }

            // Clear the current window reference
            _currentWindow.CurrentWindow = null;

            // if the window is closed without Exit button, need to kill the process.
            Environment.Exit(0);
        }

        /// <summary>
        /// Implementation of IPrintSupportApplication.OnUnhandledException.
        /// Handles unhandled exceptions by logging the exception details.
        /// </summary>
        /// <param name="sender">Exception sender</param>
        /// <param name="e">Exception event arguments</param>
        public void OnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            // Only logs. The event's Handled flag is not set here, so the default handling of the
            // exception goes ahead.
            _log.E($"OnUnhandledException. Sender: {sender} Message: {e.Message} Exception: {e.Exception}");
        }
    }
}
