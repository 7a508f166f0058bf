/*
 * Builds the Task<T> for async methods that return a value, holding the outcome in a
 * TaskCompletionSource<T> that Create sets up. Start runs the state machine's first step
 * synchronously on the calling thread. AwaitUnsafeOnCompleted passes both refs to
 * AwaitOnCompleted, so critical and ordinary awaits take one path. SetResult or SetException then
 * finishes the task that callers obtained through Task.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace System.Runtime.CompilerServices
{
    partial struct AsyncTaskMethodBuilder<T>
    {
        TaskCompletionSource<T> tcs;
        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
            throw new NotSupportedException();
        }

        public Task<T> Task
        {
            get { return tcs.Task; }
        }

        public static AsyncTaskMethodBuilder<T> Create()
        {
            AsyncTaskMethodBuilder<T> result
            = new AsyncTaskMethodBuilder<T>();
            // Without this step tcs stays null, and reading Task or completing the builder throws
            // NullReferenceException.
            result.tcs = new TaskCompletionSource<T>();
            return result;
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine)
            where TStateMachine : IAsyncStateMachine
        {
            stateMachine.MoveNext();
        }
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>
        (
            ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            // Passing by ref keeps the caller's awaiter and state machine instances rather than
            // copies of them.
            this.AwaitOnCompleted<TAwaiter, TStateMachine>
                (ref awaiter, ref stateMachine);
            
        }
        public void SetResult(T result)
        {
            tcs.SetResult(result);
        }

        public void SetException(Exception exception)
        {
            tcs.SetException(exception);
        }
    }
}
