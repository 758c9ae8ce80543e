/*
 * Result-less awaiter shape: GetResult returns nothing, and continuations are registered as
 * Actions.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface ITaskAwaiterWrapper
    {
        bool IsCompleted { get; }
        void GetResult();
        void OnCompleted(Action continuation);
        void UnsafeOnCompleted(Action continuation);
    }
}
