/*
 * Extension methods that make Task and Task<T> awaitable by returning the matching awaiters, plus
 * Run, which starts an action through Task.Factory.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace System.Threading.Tasks
{
    static class TaskEx
    {
        public static TaskAwaiter GetAwaiter(this Task task)
        {
            return new TaskAwaiter(task);
        }

        public static TaskAwaiter<T> GetAwaiter<T>(this Task<T> task)
        {
            return new TaskAwaiter<T>(task);
        }

        public static Task Run(Action action)
        {
            // StartNew with no scheduler uses TaskScheduler.Current, so a call made inside a task
            // on a UI scheduler queues the action there too.
            return Task.Factory.StartNew(action);
        }
    }
}
