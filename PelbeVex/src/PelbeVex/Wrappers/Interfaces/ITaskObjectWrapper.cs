/*
 * A result-less task with a status, an awaiter and three Wait forms whose cancellation token
 * defaults to none.
 */
using System.Threading.Tasks;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface ITaskObjectWrapper : ITaskWrapper
    {
        TaskStatus Status { get; }
        ITaskAwaiterWrapper GetAwaiter();
        void Wait(CancellationToken cancellationToken = default);
        /// <summary>
        /// The int and TimeSpan Wait forms return a bool, while the plain form returns nothing.
        /// </summary>
        bool Wait(int millisecondsTimeout, CancellationToken cancellationToken = default);
        bool Wait(TimeSpan timeout, CancellationToken cancellationToken = default);
    }
}
