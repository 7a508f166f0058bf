using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace System.Threading.Tasks
{
    internal struct TaskAwaiter : INotifyCompletion
    {
        readonly Task task;
        internal TaskAwaiter(Task task)
        {
            this.task = task;
        }

        /// <summary>
        /// Read when each continuation is registered: with a synchronization context such as the
        /// WPF dispatcher, the method resumes on that thread, otherwise on the thread pool.
        /// </summary>
        internal static TaskScheduler TaskScheduler
        {
            get
            {
                return SynchronizationContext.Current == null ?
                    TaskScheduler.Default :
                    TaskScheduler.FromCurrentSynchronizationContext();
            }
        }

        public bool IsCompleted
        {
            get
            {
                return task.IsCompleted;
            }
        }

        public void OnCompleted(Action continuation)
        {
            var action = new Action<Task>(task =>
            {
                continuation();
            });
            // Runs whether the task succeeded, faulted or was cancelled; GetResult then reports
            // the outcome.
            task.ContinueWith(action, TaskScheduler);
        }

        public void GetResult()
        {
            try
            {
                task.Wait();
            }
            catch (AggregateException ex)
            {
                // Unwraps so awaiting code sees the original exception type; only the first inner
                // exception is passed on.
                throw ex.InnerException;
            }
        }
    }

    internal struct TaskAwaiter<T> : INotifyCompletion
    {
        readonly Task<T> task;
        internal TaskAwaiter(Task<T> task)
        {
            this.task = task;
        }

        public bool IsCompleted { get { return task.IsCompleted; } }
        public void OnCompleted(Action continuation)
        {
            var action = new Action<Task<T>>(task =>
            {
                continuation();
            });
            task.ContinueWith(action, TaskAwaiter.TaskScheduler);
        }

        public T GetResult()
        {
            try
            {
                return task.Result;
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
