/*
 * Reaches the current view's title bar and queues callbacks on the dispatcher queue of the
 * injected window.
 */
using PelbeVex.Wrappers.Interfaces;
using Microsoft.UI.Dispatching;
using Windows.ApplicationModel.Core;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around windows.applicationModel.core.CoreApplication
    /// </summary>
    public class CoreApplicationWrapper : ICoreApplicationWrapper
    {
        private readonly ICurrentWindowWrapper _currentWindow;
        public CoreApplicationViewTitleBar GetCurrentViewTitleBar()
        {
            // Yields null when there is no current view.
            return CoreApplication.GetCurrentView()?.TitleBar;
        }

        public CoreApplicationWrapper(ICurrentWindowWrapper currentWindow)
        {
            _currentWindow = currentWindow;
        }

        public bool RunAsyncOnCurrentView(DispatcherQueuePriority priority, DispatcherQueueHandler agileCallback)
        {
            // Returns false instead of throwing when no window wrapper was injected; otherwise it
            // returns whether the queue accepted the callback.
            return _currentWindow?.DispatcherQueue.TryEnqueue(priority, agileCallback) ?? false;
        }
    }
}
