/*
 * Holds one dispatcher queue, either the constructing thread's or one passed in, and forwards
 * thread-access checks and enqueues to it.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Microsoft.UI.Dispatching;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around Microsoft.UI.Dispatching.DispatcherQueue
    /// </summary>
    public class DispatcherQueueWrapper : IDispatcherQueueWrapper
    {
        private readonly DispatcherQueue _dispatcherQueue;

        public DispatcherQueueWrapper()
        {
            // Yields null on a thread that has no dispatcher queue, so this constructor has to run
            // on a thread that owns one.
            _dispatcherQueue = DispatcherQueue.GetForCurrentThread();
        }

        public DispatcherQueueWrapper(DispatcherQueue dispatcherQueue)
        {
            _dispatcherQueue = dispatcherQueue;
        }

        public bool HasThreadAccess => _dispatcherQueue.HasThreadAccess;

        public bool TryEnqueue(DispatcherQueuePriority priority, DispatcherQueueHandler callback)
        {
            return _dispatcherQueue.TryEnqueue(priority, callback);
        }
    }
}
