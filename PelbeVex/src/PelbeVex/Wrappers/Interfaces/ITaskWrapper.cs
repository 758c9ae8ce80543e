/*
 * Starts work with Run or StartNew, blocks on several tasks with WaitAll, and creates delays. Run
 * accepts actions, task-returning functions and result-returning functions, and each can take a
 * cancellation token.
 */
using System.Threading.Tasks;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface ITaskWrapper
    {
        Task Run(Action action);
        Task Run(Action action, CancellationToken cancellationToken);
        Task Run(Func<Task> function);
        Task Run(Func<Task> function, CancellationToken cancellationToken);
        Task<TResult> Run<TResult>(Func<Task<TResult>> function);
        Task<TResult> Run<TResult>(Func<Task<TResult>> task, CancellationToken token);
        Task StartNew(Action action);
        /// <summary>
        /// An omitted timeout is default(TimeSpan), a zero-length span.
        /// </summary>
        void WaitAll(Task[] tasks, TimeSpan timeout = default);
        Task Delay(int millisecondsDelay);
        Task Delay(int millisecondsDelay, CancellationToken cancellationToken);
    }
}
