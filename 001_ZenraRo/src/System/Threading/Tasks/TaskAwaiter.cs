/*
 * Awaiters that TaskEx.GetAwaiter returns for Task and Task<T>. OnCompleted attaches the
 * continuation with ContinueWith on the scheduler chosen by TaskScheduler, which resumes on the
 * current synchronization context when one exists and on the default pool otherwise. GetResult
 * blocks until the task ends and rethrows the first inner exception in place of the
 * AggregateException. An exception thrown by the continuation itself is posted back out, so it is
 * raised outside the continuation task rather than stored there.
 */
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

        internal static TaskScheduler TaskScheduler
        {
            get
            {
                // Read each time OnCompleted runs, so the context captured is the one current at
                // the await; in a WPF UI thread that sends the continuation back to the
                // dispatcher.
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
                try
                {
                    continuation();
                }
                catch (Exception ex)
                {
                    // Rethrown outside the continuation task so it surfaces as an unhandled exception.
                    var info = ExceptionDispatchInfo.Capture(ex);
                    // This is the context of the thread running the continuation, which may differ
                    // from the awaiting thread's.
                    var context = SynchronizationContext.Current;
                    if (context != null)
                        context.Post(state => ((ExceptionDispatchInfo)state).Throw(), info);
                    else
                        ThreadPool.QueueUserWorkItem(state => ((ExceptionDispatchInfo)state).Throw(), info);
                }
            });
            task.ContinueWith(action, TaskScheduler);
        }

        public void GetResult()
        {
            try
            {
                // After a resumed await the task is already complete and Wait returns at once;
                // called earlier, it blocks the caller.
                task.Wait();
            }
            catch (AggregateException ex)
            {
                // Only the first inner exception is rethrown; any further inner exceptions are
                // dropped.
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
            // The same continuation as for a plain task, so an exception from it is rethrown the same way.
            new TaskAwaiter(task).OnCompleted(continuation);
        }

        public T GetResult()
        {
            try
            {
                // Result blocks like Wait and wraps faults the same way, handled in the catch
                // below.
                return task.Result;
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
