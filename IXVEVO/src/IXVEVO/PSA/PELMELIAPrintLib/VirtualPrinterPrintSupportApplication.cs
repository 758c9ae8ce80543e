/*
 * Serves as the print-support application entry point and builds by hand the whole object graph
 * that the printer library and its windows need. The first constructor creates each wrapper,
 * helper and service once and shares several instances among many consumers. It ends by building a
 * VirtualPrinterPELMELIAPrinterLib that holds them. The second constructor takes a ready library
 * and logger instead. OnLaunched splits activations: a normal launch gets its own main window with
 * a Frame and optional navigation, and any other activation prepares config files and then goes to
 * the library's OnActivatedLibCall.
 */
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using PDCManager;
using RalbeTia;
using PelbeVex;
using PelbeVex.HooksService;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Net.Http;
using System.Text;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.Core;
using Windows.Graphics;
using Windows.Management;
using Windows.System.Diagnostics;
using IXVEVO.PSA.PELMELIAPrintLib.HostAppConnector;
using IXVEVO.PSA.PSALib.Interfaces;
using IXVEVO.PSA.PSALib;
using IXVEVO.PSA.PSALib.Models;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.PSALib.Utilities;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public class VirtualPrinterPrintSupportApplication : IPrintSupportApplication
    {
        private readonly IHPPSAPrinterLib _psaPrinterLib;
        private readonly IPSALogger _log;
        private readonly ICurrentWindowWrapper _currentWindow;
        /// <summary>
        /// Callback that fills an empty Frame with content, given the launch argument string. It
        /// may be null, and then no navigation happens.
        /// </summary>
        private readonly Action<Frame, string> _navigateAction;

        /// <summary>
        /// Each object is built after the objects passed to it. The one exception is a dependency
        /// cycle that needs two-step setup, the XML wrapper factory below.
        /// </summary>
        public VirtualPrinterPrintSupportApplication(ICurrentWindowWrapper currentWindow, Action<Frame, string> navigateAction = null)
        {
            _currentWindow = currentWindow;
            _navigateAction = navigateAction;
            _log = new WELRATIXLogger("PSA");
            IPathWrapper fileTypepathWrapper = new PathWrapper();
            IFileWrapper fileTypefileWrapper = new FileWrapper();
            IFileCache fileTypefileCache = new FileCache(fileTypefileWrapper, _log);
            // One file wrapper and one cache back a single CachedFileSystemManager that uses
            // UTF-8. The XML, config, common, preview, persistence and printer-library code all
            // share it.
            IFileSystemManager fileTypefileManager =
                new CachedFileSystemManager(fileTypefileWrapper, fileTypefileCache, Encoding.UTF8);

            IXElementWrapper xmlXElementWrapper = new XElementWrapper();
            IApplicationDataWrapper appDataWrapper = new ApplicationDataWrapper();
            IPackageWrapper packageWrapper = new PackageWrapper();
            IDirectoryWrapper directoryWrapper = new DirectoryWrapper();
            IStorageFolderWrapper storageFolderWrapper = new StorageFolderWrapper();
            IStringWrapper stringWrapper = new StringWrapper();
            IDeviceInformationWrapper deviceInformationWrapper = new DeviceInformationWrapper();
            ITaskWrapper taskWrapper = new TaskWrapper();
            IQueueHelper queueHelper = new QueueHelper(stringWrapper, fileTypepathWrapper, appDataWrapper,
                deviceInformationWrapper, taskWrapper, directoryWrapper);
            IPrintXmlHelper printXmlHelper = new PrintXmlHelper();
            // The factory must exist before XmlManager, which takes it, and so before CommonUtil,
            // which takes XmlManager. Yet the factory's Initialize takes CommonUtil, so that call
            // is made further down, once commonUtil is built.
            IXmlWrapperFactory xmlWrapperFactory = new XmlWrapperFactory(printXmlHelper);
            IXmlManager xmlManager = new XmlManager(fileTypefileManager, _log, xmlXElementWrapper, fileTypepathWrapper, xmlWrapperFactory);

            IXmlUtility xmlUtility = new XmlUtility();
            IXmlDocumentWrapper xmlDocWrapper = new XmlDocumentWrapper();
            IDoubleWrapper doubleWrapper = new DoubleWrapper();
            IConfigManager configManager = new ConfigManager(_log, fileTypepathWrapper, fileTypefileManager,
                appDataWrapper, stringWrapper, xmlManager, doubleWrapper);

            IStorageFileWrapper storageFileWrapper = new StorageFileWrapper();
            ICommonUtil commonUtil = new CommonUtil(_log, fileTypepathWrapper, fileTypefileManager, storageFileWrapper,
                xmlXElementWrapper, appDataWrapper, packageWrapper, directoryWrapper, storageFolderWrapper,
                stringWrapper,
                queueHelper, xmlManager, xmlDocWrapper, fileTypefileWrapper, configManager);
            // Completes the two-step setup of the XML wrapper factory. It cannot move above the
            // CommonUtil construction because commonUtil does not exist until then.
            xmlWrapperFactory.Initialize(xmlUtility, commonUtil, _log, stringWrapper);

            IDateTimeWrapper dateTimeWrapper = new DateTimeWrapper();
            ICultureInfoWrapper cultureInfoWrapper = new CultureInfoWrapper();
            IGlobalizationPreferencesWrapper globalizationPreferencesWrapper = new GlobalizationPreferencesWrapper();
            // One HttpClient, through this wrapper, serves RhineheartHelper, SWLSManager and the
            // downloader below.
            IWebClientWrapper webClientWrapper = new WebClientWrapper(new HttpClient()); 
            IRhineheartHelper rhineheartHelper = new RhineheartHelper(webClientWrapper);

            IWrapperFactory wrapperFactory = new WrapperFactory();
            ICurrentApplicationWrapper currentAppWrapper = new CurrentApplicationWrapper();
            // appLifecycleHelper is shared by the host connector, the firmware-warning launcher,
            // the elevation launcher and the service-window library.
            IPrintJobWindowManager appLifecycleHelper = new PrintJobWindowManager(currentAppWrapper);

            PSAHostAppConnector psaHostAppConnector = new PSAHostAppConnector(
                wrapperFactory, appLifecycleHelper, _log);
            ICurrentProcessWrapper currentProcessWrapper = new CurrentProcessWrapper();

            INetComLibraryWrapper netComLibraryWrapper = new NetComLibraryWrapper(_log);
            IVersionWrapper versionWrapper = new VersionWrapper();
            IWindowsIdentityWrapper windowsIdentityWrapper = new WindowsIdentityWrapper();
            IRegistry registry = new RegistryWrapper();
            IVersionChecker versionChecker = new ClickVersionChecker(registry, windowsIdentityWrapper, _log);
            ILauncher launcher = new ClickLauncher(_log);
            IEnvironmentWrapper environmentWrapper = new EnvironmentWrapper();
            IJsonHelper jsonHelper = new JsonHelper();
            IPreviewStatusChecker previewStatusChecker =
                new PreviewStatusChecker(fileTypefileManager, environmentWrapper, jsonHelper, _log);
            IDontShowAgainChecker dontShowAgainChecker = new DontShowAgainChecker(environmentWrapper, _log, fileTypefileWrapper);
            ISWLSManager swlsManager = new SWLSManager(webClientWrapper, jsonHelper);
            IProcessStaticWrapper processStaticWrapper = new ProcessStaticWrapper();
            IRegexWrapper regexWrapper = new RegexWrapper();
            IInt32Wrapper int32Wrapper = new Int32Wrapper();
            IMathWrapper mathWrapper = new MathWrapper();
            IEncodingWrapper encodingWrapper = new EncodingWrapper();
            IConvertWrapper convertWrapper = new ConvertWrapper();
            IArrayWrapper arrayWrapper = new ArrayWrapper();
            IDownloader downloader = new ClickDownloaderLauncher(fileTypepathWrapper, fileTypefileWrapper, wrapperFactory,
                processStaticWrapper, environmentWrapper, registry, taskWrapper, _log, webClientWrapper, regexWrapper,
                stringWrapper, int32Wrapper, mathWrapper, encodingWrapper, versionWrapper, arrayWrapper);
            IClickNetComService clickNetComService = new ClickNetComService(_log, netComLibraryWrapper, versionWrapper,
                stringWrapper, windowsIdentityWrapper, versionChecker, launcher, previewStatusChecker,
                dontShowAgainChecker, swlsManager, downloader);

            ISurveyUtilities surveyUtilities = new SurveyUtilities(_log, dateTimeWrapper, storageFileWrapper, cultureInfoWrapper, globalizationPreferencesWrapper, stringWrapper, rhineheartHelper, clickNetComService);

            IResourceContextWrapper resourceContextWrapper = new ResourceContextWrapper();
            IResourceManagerWrapper resourceManagerWrapper = new ResourceManagerWrapper();
            ILocalLanguageProvider localLanguageProvider = new LocalLanguageProvider(_log, stringWrapper, cultureInfoWrapper, globalizationPreferencesWrapper);
            ILocalizationService localizationService = new LocalizationService(_log, localLanguageProvider, resourceContextWrapper, resourceManagerWrapper);
            IGPDStringDictionary gpdStringDictionary = new GPDStringDictionary(_log, stringWrapper, localizationService);
            // Initialize runs before GetString is called below to supply the rendering popup
            // strings.
            gpdStringDictionary.Initialize();
            IPersistenceManager persistenceManager = new PersistenceManager(fileTypefileManager, fileTypepathWrapper, queueHelper, _log, stringWrapper, appDataWrapper, directoryWrapper, xmlManager);
            IDontShowAgain dontShowAgain = new DontShowAgainFwUpdate(persistenceManager, stringWrapper);
            UIFWVersionWarningPopupVM uifwVersionWarningPopupVM = new UIFWVersionWarningPopupVM(gpdStringDictionary, dontShowAgain);
            IFWUpdateWarningLauncher fwUpdateWarningLauncher = new FWUpdateWarningLauncher(uifwVersionWarningPopupVM, wrapperFactory, appLifecycleHelper, _log);

            IAssemblyWrapper assemblyWrapper = new AssemblyWrapper();
            IFWVersionChecker fwVersionChecker = new FWVersionChecker(persistenceManager, cultureInfoWrapper, _log, assemblyWrapper, fileTypepathWrapper);

            IElevationAdvertisingLauncher elevationAdvertisingLauncher =
                new ElevationAdvertisingLauncher(gpdStringDictionary, wrapperFactory, appLifecycleHelper, _log,
                new UIRenderingEngineInfoPopupVM(gpdStringDictionary.GetString("IDS_RECOMMENDED_RENDERING"), gpdStringDictionary.GetString("IDS_RECOMMENDED_RENDERING"), gpdStringDictionary.GetString("IDS_NOTIFY_WINDOWS")));

            IFileLockManager fileLockManager = new FileLockManager(fileTypefileWrapper, taskWrapper);
            IGuidWrapper guidWrapper = new GuidWrapper();
            IJsonSerializerWrapper jsonSerializerWrapper = new JsonSerializerWrapper();
            // The background and foreground message buses take the same dependencies, including
            // one shared FileLockManager. The background bus goes to PSAInterface and the
            // foreground bus to ServiceWindowPrinterLib.
            IBgProcessMessageBus bgProcessMessageBus = new BgProcessMessageBus(fileTypepathWrapper, fileLockManager,
                guidWrapper, fileTypefileWrapper, environmentWrapper, jsonSerializerWrapper, stringWrapper, _log, wrapperFactory, queueHelper);

            IRenderingEngineHelper renderingEngineHelper = new RenderingEngineHelper(configManager, registry, _log);

            IPSAInterface psaInterface = new PSAInterface(psaHostAppConnector, _log, surveyUtilities, fwUpdateWarningLauncher, elevationAdvertisingLauncher, fwVersionChecker, dontShowAgain, bgProcessMessageBus, renderingEngineHelper);

            IFgProcessMessageBus fgProcessMessageBus = new FgProcessMessageBus(fileTypepathWrapper, fileLockManager,
                guidWrapper, fileTypefileWrapper, environmentWrapper, jsonSerializerWrapper, stringWrapper, _log, wrapperFactory, queueHelper);

            IServiceWindowPrinterLib serviceWindowPrinterLib = new ServiceWindowPrinterLib(_log, stringWrapper, fgProcessMessageBus, clickNetComService, wrapperFactory, appLifecycleHelper, psaInterface);
            // The printer library receives the shared services. appDataWrapper fills both of its
            // application-data parameters. The same currentWindow wrapper kept in this class is
            // also passed in, so both classes act on one window.
            _psaPrinterLib = new VirtualPrinterPELMELIAPrinterLib(
                this._log,
                commonUtil,
                fileTypefileManager,
                fileTypepathWrapper,
                appDataWrapper,
                currentProcessWrapper,
                currentWindow,
                clickNetComService,
                stringWrapper,
                currentAppWrapper,
                wrapperFactory,
                appDataWrapper,
                versionWrapper,
                queueHelper,
                xmlManager,
                xmlXElementWrapper,
                directoryWrapper,
                gpdStringDictionary,
                packageWrapper,
                storageFolderWrapper,
                dateTimeWrapper,
                cultureInfoWrapper,
                convertWrapper,
                persistenceManager,
                printXmlHelper,
                configManager,
                serviceWindowPrinterLib);
        }

        /// <summary>
        /// Only the library and the logger are set here; _currentWindow and _navigateAction stay
        /// null. Objects built this way therefore suit only the non-launch branch of OnLaunched and
        /// OnUnhandledException.
        /// </summary>
        public VirtualPrinterPrintSupportApplication(IHPPSAPrinterLib psaPrinterLib, IPSALogger log)
        {
            _psaPrinterLib = psaPrinterLib;
            _log = log;
        }

        /// <summary>
        /// No work is done at build time.
        /// </summary>
        public void OnBuild()
        {
        }

        /// <summary>
        /// Left empty. Non-launch activations are processed through OnLaunched instead.
        /// </summary>
        public void OnActivated(IActivatedEventArgs args)
        {
        }

        public void OnLaunched(IActivatedEventArgs appArgs)
        {

            this._log.I("Entering OnLaunched method");
            // Anything other than a normal launch, such as settings UI, job UI or a toast, skips
            // window creation. Config files are prepared first so AppConfig.xml is in place when
            // possible, then the library decides by activation kind. Its return code is not used
            // here.
            if (!(appArgs is Windows.ApplicationModel.Activation.LaunchActivatedEventArgs args))
            {
                this._psaPrinterLib.InitializeConfigFiles();
                this._psaPrinterLib.OnActivatedLibCall(appArgs);
                this._log.I("Leaving OnLaunched method");
                return;
            }
            // For a normal launch, a fresh Window replaces the wrapper's current window. It is
            // sized 800 by 640 and draws its content into the title bar.
            this._currentWindow.CurrentWindow = new Window();
            this._currentWindow.Resize(new SizeInt32(800, 640));

            this._currentWindow.ExtendsContentIntoTitleBar = true;
            // Minimize and maximize are turned off only when the presenter is an
            // OverlappedPresenter. Other presenters keep their defaults.
            if (this._currentWindow.AppWindow.Presenter is OverlappedPresenter presenter)
            {
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
            }
            // Activated before InitializeConfigFiles, so the window is already showing while the
            // config copy may block for up to two seconds.
            this._currentWindow.Activate();

            this._psaPrinterLib.InitializeConfigFiles();

            // Reuses a Frame that is already the window content; otherwise it installs a new one.
            if (!(this._currentWindow.GetContent() is Frame frame))
            {
                frame = new Frame();
                this._currentWindow.SetContent(frame);
            }
            // Navigation happens only when the frame is empty, so content already in the frame is
            // not replaced.
            if (frame.Content == null)
            {
                // Passes the launch argument string to the callback. When the callback is null,
                // the frame stays empty.
                _navigateAction?.Invoke(frame, args.Arguments);
            }
            // Activated again once the frame content has been set.
            this._currentWindow.Activate();

        }

        public void OnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            // Builds one string from the sender, the message and the exception and passes it to
            // _log.E. e.Handled is not changed here.
            this._log.E($"OnUnhandledException. Sender: {sender} Message: {e.Message} Exception: {e.Exception}");
        }
    }
}
