/*
 * Enqueues a callback at a priority and reports whether the caller is already on the queue's
 * thread.
 */
using Microsoft.UI.Dispatching;

namespace PelbeVex.Wrappers.Interfaces;

public interface IDispatcherQueueWrapper
{
    bool TryEnqueue(DispatcherQueuePriority priority, DispatcherQueueHandler callback);
    bool HasThreadAccess { get; }
}
