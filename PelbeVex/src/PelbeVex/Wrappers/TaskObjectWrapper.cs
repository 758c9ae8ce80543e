/*
 * Wraps a `Task`, either an existing one or a new task built from an action, and exposes its
 * status, a cached awaiter and its wait overloads. Tasks built by these constructors are created
 * but not started, so `Status` reads `Created` until something starts them.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PelbeVex.Wrappers
{
    public class TaskObjectWrapper : TaskWrapper, ITaskObjectWrapper
    {
        private readonly Task _task;

        private ITaskAwaiterWrapper _taskAwaiter;

        public TaskObjectWrapper(Task task)
        {
            _task = task;
        }

        public TaskObjectWrapper(Action action)
        {
            _task = new Task(action);
        }

        public TaskObjectWrapper(Action action, CancellationToken cancellationToken)
        {
            _task = new Task(action, cancellationToken);
        }

        public TaskObjectWrapper(Action action, CancellationToken cancellationToken, TaskCreationOptions creationOption)
        {
            _task = new Task(action, cancellationToken, creationOption);
        }

        public TaskObjectWrapper(Action action, TaskCreationOptions creationOption)
        {
            _task = new Task(action, creationOption);
        }

        public TaskObjectWrapper(Action<object> action, CancellationToken cancellationToken)
        {
            // The cancellation token is passed both as the state object handed to the action and
            // as the task's token.
            _task = new Task(action, cancellationToken, cancellationToken);
        }

        public TaskObjectWrapper(Action<object> action, CancellationToken cancellationToken, TaskCreationOptions creationOption)
        {
            _task = new Task(action, cancellationToken, cancellationToken, creationOption);
        }

        public TaskObjectWrapper(Action<object> action, TaskCreationOptions creationOption)
        {
            // The action receives null as its state object.
            _task = new Task(action, null, creationOption);
        }

        public TaskStatus Status
        {
            get => _task.Status;
        }

        public ITaskAwaiterWrapper GetAwaiter()
        {
            // The awaiter wrapper is created once and reused for later calls.
            if (null == _taskAwaiter)
            {
                _taskAwaiter = new TaskAwaiterWrapper(_task.GetAwaiter());
            }
            return _taskAwaiter;
        }

        public void Wait(CancellationToken cancellationToken = default)
        {
            _task.Wait(cancellationToken);
        }

        /// <summary>
        /// Returns false if the timeout elapses first; -1 waits indefinitely. A cancelled token
        /// throws `OperationCanceledException`.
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
