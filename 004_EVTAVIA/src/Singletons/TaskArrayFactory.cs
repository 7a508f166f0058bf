/*
 * Allocates a Task array of the given length with every slot null until filled.
 */
namespace Singletons
{
    internal sealed class TaskArrayFactory
    {
        internal static System.Threading.Tasks.Task[] CreateTasks(int length)
        {
            return new System.Threading.Tasks.Task[length];
        }
    }

}
