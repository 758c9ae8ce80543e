/*
 * Creates file system watchers, manual reset events, current-window wrappers and processes, and
 * gets the current thread's dispatcher queue.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IWrapperFactory
    {
        IFileSystemWatcher CreateFileSystemWatcher(string path);
        IManualResetEventSlimWrapper CreateManualResetEventSlim(bool initialState);
        /// <summary>
        /// window is nullable and null when omitted.
        /// </summary>
        ICurrentWindowWrapper CreateCurrentWindow(Window? window = null);
        IProcessWrapper CreateProcess();
        IDispatcherQueueWrapper GetDispatcherQueueForCurrentThread();
    }
}
