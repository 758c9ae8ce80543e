/*
 * Wraps one Task<T> behind ITaskObjectWrapper<T>, either a task handed in or one built from a
 * delegate, so callers can read its result, status and awaiter and block on it through an
 * interface. Inheriting TaskWrapper also gives every instance the Run, StartNew, WaitAll and Delay
 * helpers, which act on new tasks and never touch the wrapped one. The delegate constructors only
 * create the task, and the Task<T> constructor does not schedule it, so it stays in Created status
 * until something starts it.
 */
using PelbeVex.Wrappers.Interfaces;
namespace PelbeVex.Wrappers
{
    public class TaskObjectWrapper<T> : TaskWrapper, ITaskObjectWrapper<T>
    {
        private readonly Task<T> _task;
        /// <summary>
        /// Built on the first GetAwaiter call and reused afterwards, so repeated awaits share one
        /// awaiter wrapper.
        /// </summary>
        private ITaskAwaiterWrapper<T> _taskAwaiter;

        /// <summary>
        /// Wraps the given task as it is, so its status, including whether it has already started,
        /// carries through unchanged.
        /// </summary>
        public TaskObjectWrapper(Task<T> task)
        {
            _task = task;
        }
        /// <summary>
        /// The state object is handed to the delegate as its argument when the task runs.
        /// </summary>
        public TaskObjectWrapper(Func<object, T> function, object state)
        {
            _task = new Task<T>(function, state);
        }
        public TaskObjectWrapper(Func<object, T> function, object state, CancellationToken cancellationToken)
        {
            _task = new Task<T>(function, state, cancellationToken);
        }
        public TaskObjectWrapper(Func<object, T> function, object state, CancellationToken cancellationToken, TaskCreationOptions creationOption)
        {
            _task = new Task<T>(function, state, cancellationToken, creationOption);
        }
        public TaskObjectWrapper(Func<object, T> function, object state, TaskCreationOptions creationOption)
        {
            _task = new Task<T>(function, state, creationOption);
        }
        public TaskObjectWrapper(Func<T> function)
        {
            _task = new Task<T>(function);
        }
        public TaskObjectWrapper(Func<T> function, CancellationToken cancellationToken)
        {
            _task = new Task<T>(function, cancellationToken);
        }
        public TaskObjectWrapper(Func<T> function, CancellationToken cancellationToken, TaskCreationOptions creationOption)
        {
            _task = new Task<T>(function, cancellationToken, creationOption);
        }
        public TaskObjectWrapper(Func<T> function, TaskCreationOptions creationOption)
        {
            _task = new Task<T>(function, creationOption);
        }

        /// <summary>
        /// Blocks until the task finishes; a faulted or canceled task makes this throw an
        /// AggregateException instead of returning.
        /// </summary>
        public T Result => _task.Result;

        public TaskStatus Status => _task.Status;

        public ITaskAwaiterWrapper<T> GetAwaiter()
        {
            // The first call wraps the task's awaiter and stores it; later calls return the stored
            // wrapper.
            return _taskAwaiter ?? (_taskAwaiter = new TaskAwaiterWrapper<T>(_task.GetAwaiter()));
        }
        public void Wait(CancellationToken cancellationToken = default)
        {
            _task.Wait(cancellationToken);
        }
        /// <summary>
        /// Returns false if the task is still running when the timeout ends, e.g. 500 for a task
        /// that needs 2 seconds; -1 waits indefinitely.
        /// </summary>
        public bool Wait(int millisecondsTimeout, CancellationToken cancellationToken = default)
        {
            return _task.Wait(millisecondsTimeout, cancellationToken);
        }
        public bool Wait(TimeSpan timeout, CancellationToken cancellationToken = default)
        {
            return _task.Wait(timeout, cancellationToken);
        }
    }
}
