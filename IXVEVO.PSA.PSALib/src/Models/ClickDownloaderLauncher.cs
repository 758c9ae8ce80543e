/*
 * Opens the click downloader window and passes every one of the sixteen injected wrappers straight
 * into each new window. RunDownloader takes one of two paths. Given a print job window manager, it
 * creates the window, registers it with the manager and activates it, moving that work onto the
 * dispatcher queue when the caller lacks thread access. Without a manager, it only creates and
 * activates the window. The fields are readonly and no window is kept, so every run builds a fresh
 * window.
 */
using ClickDownloader;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.PSALib.Models
{
    public class ClickDownloaderLauncher : IDownloader
    {
        private readonly IPSALogger _logger;
        private readonly IWrapperFactory _wrapperFactory;
        private readonly IPathWrapper _path;
        private readonly IFileWrapper _file;
        private readonly IProcessStaticWrapper _process;
        private readonly IEnvironmentWrapper _environment;
        private readonly IRegistry _registry;
        private readonly ITaskWrapper _task;
        private readonly IWebClientWrapper _httpWrapper;
        private readonly IRegexWrapper _regex;
        private readonly IStringWrapper _s;
        private readonly IInt32Wrapper _i;
        private readonly IMathWrapper _math;
        private readonly IEncodingWrapper _encoding;
        private readonly IVersionWrapper _version;
        private readonly IArrayWrapper _array;

        public ClickDownloaderLauncher(IPathWrapper path, IFileWrapper file, IWrapperFactory wrapperFactory, IProcessStaticWrapper process, IEnvironmentWrapper environment, IRegistry registry, ITaskWrapper task, IPSALogger log, IWebClientWrapper httpWrapper, IRegexWrapper regex, IStringWrapper s, IInt32Wrapper i, IMathWrapper math, IEncodingWrapper encoding, IVersionWrapper version, IArrayWrapper array)
        {
            _logger = log;
            _wrapperFactory = wrapperFactory;
            _path = path;
            _file = file;
            _process = process;
            _environment = environment;
            _registry = registry;
            _task = task;
            _httpWrapper = httpWrapper;
            _regex = regex;
            _s = s;
            _i = i;
            _math = math;
            _encoding = encoding;
            _version = version;
            _array = array;
        }

        /// <summary>
        /// This function runs the clickdownloader window
        /// </summary>
        /// <param name="dontShowVisible"></param>
        /// <param name="isVirtualPrinter"></param>
        /// <param name="printJobWindowManager"></param>
        /// <param name="dispatcherQueue"></param>
        public void RunDownloader(bool dontShowVisible, bool isVirtualPrinter, IPrintJobWindowManager printJobWindowManager = null, IDispatcherQueueWrapper dispatcherQueue = null)
        {
            _logger.I("Running click downloader");
            if (printJobWindowManager != null)
            {
                // Work is queued only when a queue is given and the caller is off its thread. A
                // null queue, or a caller already on the queue's thread, runs directly.
                if (dispatcherQueue != null && !dispatcherQueue.HasThreadAccess)
                {
                    // The result of TryEnqueue is not checked, and the queued work runs later. The
                    // log line at the end of RunDownloader can therefore be written before this
                    // window exists.
                    dispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Normal, () =>
                    {
                        ShowWindowFromPrintJob(dontShowVisible, isVirtualPrinter, printJobWindowManager);
                    });
                }
                else
                {
                    ShowWindowFromPrintJob(dontShowVisible, isVirtualPrinter, printJobWindowManager);
                }
            }
            else
            {
                // On this path dispatcherQueue is not consulted, so the window is created on the
                // calling thread and no manager tracks it.
                var currentWindowForClickDownloader = CreateClickDownloaderWindow(dontShowVisible, isVirtualPrinter);
                currentWindowForClickDownloader.Activate();
            }

            _logger.I("Click downloader window activated");
        }

        private void ShowWindowFromPrintJob(bool dontShowVisible, bool isVirtualPrinter, IPrintJobWindowManager printJobWindowManager)
        {
            var clickWindow = CreateClickDownloaderWindow(dontShowVisible, isVirtualPrinter);
            // The window is registered before Activate, so the manager already holds it when it
            // first appears.
            printJobWindowManager.AddWindow(clickWindow);
            clickWindow.Activate();
        }
        private ICurrentWindowWrapper CreateClickDownloaderWindow(bool dontShowVisible, bool isVirtualPrinter)
        {
            // The arguments follow this class's constructor order, after the two flags. The
            // factory wraps the raw window, so callers only ever see an ICurrentWindowWrapper.
            var currentWindowWrapper = _wrapperFactory.CreateCurrentWindow(new ClickDownloaderWindow(dontShowVisible, isVirtualPrinter, _path, _file, _wrapperFactory, _process, _environment, _registry, _task, _logger, _httpWrapper, _regex, _s, _i, _math, _encoding, _version, _array));
            return currentWindowWrapper;
        }
    }
}
