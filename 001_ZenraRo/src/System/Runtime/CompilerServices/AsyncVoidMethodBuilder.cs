/*
 * Builder for async void methods: it keeps no state, so Create returns a default value, Start runs
 * the first step inline, SetResult does nothing, and SetException throws the exception straight
 * back into whichever thread is running MoveNext.
 */
namespace System.Runtime.CompilerServices
{
    struct AsyncVoidMethodBuilder
    {
        public static AsyncVoidMethodBuilder Create()
        {
            AsyncVoidMethodBuilder result = default(AsyncVoidMethodBuilder);
            return result;
        }

        public void SetException(System.Exception exception)
        {
            // No task exists to hold the error, so it propagates out of MoveNext to that step's
            // caller.
            throw exception;
        }

        public void SetResult()
        {
        }

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
            throw new NotSupportedException();
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine)
            where TStateMachine : IAsyncStateMachine
        {
            stateMachine.MoveNext();
        }
    }
}
