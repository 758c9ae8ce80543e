/*
 * Creates new wrapper instances for windows, file watchers, reset events, processes and dispatcher
 * queues, so that callers can depend on interfaces. Each call returns a fresh object.
 */
using Microsoft.UI.Xaml;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class WrapperFactory : IWrapperFactory
    {
        public ICurrentWindowWrapper CreateCurrentWindow(Window window = null)
        {
            // Without a window, the parameterless wrapper constructor is used.
            return window == null ? new CurrentWindowWrapper() : new CurrentWindowWrapper(window);
        }

        public IFileSystemWatcher CreateFileSystemWatcher(string path)
        {
            // Only the path is set. Other watcher settings keep their defaults.
            return new FileSystemWatcherWrapper { Path = path };
        }

        public IManualResetEventSlimWrapper CreateManualResetEventSlim(bool initialState)
        {
            return new ManualResetEventSlimWrapper(initialState);
        }

        public IProcessWrapper CreateProcess()
        {
            return new ProcessWrapper();
        }

        public IDispatcherQueueWrapper GetDispatcherQueueForCurrentThread()
        {
            return new DispatcherQueueWrapper();
        }
    }
}
