/*
 * Supplies the builder used for async methods that return a plain Task, backing that task with a
 * TaskCompletionSource<object>. Create must run first: a default instance has no source, so Task,
 * SetResult and SetException would hit a null reference. Start runs the state machine's first step
 * inline on the caller's thread, and SetResult completes the task with a null value.
 */
namespace System.Runtime.CompilerServices
{
    struct AsyncTaskMethodBuilder
    {
        private System.Threading.Tasks.TaskCompletionSource<object> tcs;

        public System.Threading.Tasks.Task Task
        {
            get
            {
                return this.tcs.Task;
            }
        }

        public static System.Runtime.CompilerServices.AsyncTaskMethodBuilder Create()
        {
            System.Runtime.CompilerServices.AsyncTaskMethodBuilder result = default(System.Runtime.CompilerServices.AsyncTaskMethodBuilder);
            result.tcs = new System.Threading.Tasks.TaskCompletionSource<object>();
            return result;
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine)
            where TStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
        {
            stateMachine.MoveNext();
        }

        public void SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
        {
            throw new System.NotSupportedException();
        }

        public void SetResult()
        {
            this.tcs.SetResult(null);
        }

        public void SetException(System.Exception exception)
        {
            this.tcs.SetException(exception);
        }
    }
}
