/*
 * Runs a download with visibility and virtual-printer flags; the window manager and dispatcher
 * queue are optional and default to null.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Interfaces
{
    public interface IDownloader
    {
        public void RunDownloader(bool dontShowVisible, bool isVirtualPrinter, IPrintJobWindowManager printJobWindowManager = null, IDispatcherQueueWrapper dispatcherQueue = null);
    }
}
