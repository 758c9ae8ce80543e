/*
 * Awaiter shape for a result of T: a completion flag, GetResult, and two ways to register a
 * continuation.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface ITaskAwaiterWrapper<T>
    {
        bool IsCompleted { get; }
        T GetResult();
        void OnCompleted(Action continuation);
        void UnsafeOnCompleted(Action continuation);
    }
}
