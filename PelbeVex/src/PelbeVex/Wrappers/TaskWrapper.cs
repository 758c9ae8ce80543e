/*
 * Forwards task creation, waiting and delays to the static Task APIs through ITaskWrapper so
 * callers can substitute them. Every method returns or waits on the platform task directly. The
 * only added behaviour is in WaitAll, which turns a timed-out wait into an exception.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class TaskWrapper : ITaskWrapper
    {

        public Task Run(Action action)
        {
            return Task.Run(action);
        }
        public Task Run(Action action, CancellationToken cancellationToken)
        {
            return Task.Run(action, cancellationToken);
        }
        /// <summary>
        /// The Func&lt;Task&gt; overloads unwrap the inner task, so the returned task completes
        /// when the asynchronous work finishes, not when the delegate hands back its task.
        /// </summary>
        public Task Run(Func<Task> function)
        {
            return Task.Run(function);
        }
        public Task Run(Func<Task> function, CancellationToken cancellationToken)
        {
            return Task.Run(function, cancellationToken);
        }
        public Task<TResult> Run<TResult>(Func<Task<TResult>> function)
        {
            return Task.Run(function);
        }
        public Task<TResult> Run<TResult>(Func<Task<TResult>> task, CancellationToken token)
        {
            return Task.Run(task, token);
        }

        public Task StartNew(Action action)
        {
            // Unlike Task.Run, Task.Factory.StartNew schedules on TaskScheduler.Current, so a call
            // made from inside a task on a custom scheduler runs on that scheduler.
            return Task.Factory.StartNew(action);
        }

        /// <summary>
        /// With a 5-second timeout and one task still running after 5 seconds, this throws
        /// TimeoutException; a faulted task makes Task.WaitAll throw AggregateException in either
        /// branch.
        /// </summary>
        public void WaitAll(Task[] tasks, TimeSpan timeout = default)
        {
            // A default TimeSpan is zero, so zero does not mean an immediate check here; it
            // selects an unbounded wait.
            if (timeout == default)
            {
                Task.WaitAll(tasks);
                return;
            }
            // Returns false on timeout; that is reported to the caller as a TimeoutException so
            // unfinished tasks are not mistaken for completed ones.
            if (!Task.WaitAll(tasks, timeout))
            {
                throw new TimeoutException("Not all tasks completed within the timeout.");
            }
        }
        /// <summary>
        /// -1 delays forever; any other negative value throws ArgumentOutOfRangeException.
        /// </summary>
        public Task Delay(int millisecondsDelay)
        {
            return Task.Delay(millisecondsDelay);
        }
        public Task Delay(int millisecondsDelay, CancellationToken cancellationToken)
        {
            return Task.Delay(millisecondsDelay, cancellationToken);
        }

    }
}
