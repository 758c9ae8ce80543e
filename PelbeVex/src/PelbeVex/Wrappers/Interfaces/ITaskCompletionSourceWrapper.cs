/*
 * Completes with TrySetResult and exposes an ITaskObjectWrapper through Task.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface ITaskCompletionSourceWrapper
    {
        bool TrySetResult();
        ITaskObjectWrapper Task { get; }
    }
}
