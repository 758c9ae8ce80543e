/*
 * A task producing T, with a status, an awaiter and three Wait forms whose cancellation token
 * defaults to none.
 */
using System.Threading.Tasks;

namespace PelbeVex.Wrappers.Interfaces
{
    /// <summary>
    /// Inheriting ITaskWrapper puts Run, StartNew, WaitAll and Delay on every task object too.
    /// </summary>
    public interface ITaskObjectWrapper<T> : ITaskWrapper
    {
        TaskStatus Status { get; }
        ITaskAwaiterWrapper<T> GetAwaiter();
        void Wait(CancellationToken cancellationToken = default);
        bool Wait(int millisecondsTimeout, CancellationToken cancellationToken = default);
        bool Wait(TimeSpan timeout, CancellationToken cancellationToken = default);
    }
}
