/*
 * Wraps a `TaskAwaiter` and a `TaskAwaiter<T>` behind interfaces, forwarding completion checks,
 * continuations and result retrieval. Each wrapper holds its own copy of the struct awaiter passed
 * in. The parameterless constructors hold a default awaiter that is not tied to any task.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Runtime.CompilerServices;

namespace PelbeVex.Wrappers
{
    public class TaskAwaiterWrapper : ITaskAwaiterWrapper
    {
        private readonly TaskAwaiter _taskAwaiter;

        public TaskAwaiterWrapper()
        {
            _taskAwaiter = new TaskAwaiter();
        }

        public TaskAwaiterWrapper(TaskAwaiter taskAwaiter)
        {
            _taskAwaiter = taskAwaiter;
        }

        /// <summary>
        /// Waits if the task has not finished, then rethrows the task's exception if it faulted or
        /// was cancelled.
        /// </summary>
        public void GetResult()
        {
            _taskAwaiter.GetResult();
        }

        public void OnCompleted(Action continuation)
        {
            _taskAwaiter.OnCompleted(continuation);
        }

        /// <summary>
        /// Unlike `OnCompleted`, the continuation is scheduled without flowing the current
        /// ExecutionContext.
        /// </summary>
        public void UnsafeOnCompleted(Action continuation)
        {
            _taskAwaiter.UnsafeOnCompleted(continuation);
        }

        public bool IsCompleted 
        {
            get => _taskAwaiter.IsCompleted; 
        }
    }

    // Wrapper class for TaskAwaiter<TResult>
    public class TaskAwaiterWrapper<T> : ITaskAwaiterWrapper<T>
    {
        private readonly TaskAwaiter<T> _taskAwaiter;

        public TaskAwaiterWrapper()
        {
            _taskAwaiter = new TaskAwaiter<T>();
        }

        public TaskAwaiterWrapper(TaskAwaiter<T> taskAwaiter)
        {
            _taskAwaiter = taskAwaiter;
        }

        /// <summary>
        /// Returns the task's result, waiting if needed, and rethrows its exception on failure.
        /// </summary>
        public T GetResult()
        {
            return _taskAwaiter.GetResult();
        }

        public void OnCompleted(Action continuation)
        {
            _taskAwaiter.OnCompleted(continuation);
        }

        public void UnsafeOnCompleted(Action continuation)
        {
            _taskAwaiter.UnsafeOnCompleted(continuation);
        }

        public bool IsCompleted { 
        get => _taskAwaiter.IsCompleted; 
        }
    }
}
