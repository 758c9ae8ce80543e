/*
 * Wraps a non-generic `TaskCompletionSource`. Its task is exposed through a lazily created
 * `TaskObjectWrapper`, and it can be completed successfully through `TrySetResult`.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Threading.Tasks;

namespace PelbeVex.Wrappers
{
    public class TaskCompletionSourceWrapper : ITaskCompletionSourceWrapper
    {
        private readonly TaskCompletionSource _taskCompletionSource;

        private ITaskObjectWrapper _taskObjectWrapper;

        public TaskCompletionSourceWrapper()
        {
            _taskCompletionSource = new TaskCompletionSource();
        }

        public TaskCompletionSourceWrapper(TaskCompletionSource taskCompletionSource)
        {
            _taskCompletionSource = taskCompletionSource;
        }

        public ITaskObjectWrapper Task
        {
            get
            {
                // Created on first access and cached, so repeated reads return the same wrapper
                // around the same task.
                if (null == _taskObjectWrapper)
                {
                    _taskObjectWrapper = new TaskObjectWrapper(_taskCompletionSource.Task);
                }
                return _taskObjectWrapper;
            }
        }

        /// <summary>
        /// Returns false without change if the task is already completed, faulted or cancelled.
        /// </summary>
        public bool TrySetResult()
        {
            return _taskCompletionSource.TrySetResult();
        }
    }
}
