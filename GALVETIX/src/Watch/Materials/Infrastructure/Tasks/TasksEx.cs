using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.Tasks
{
    public static class TasksEx
    {
        /// <summary>
        /// One finished task with a null result, for commands that have nothing to wait for.
        /// </summary>
        public static Task<object> FinisedTask { get; } = Task.FromResult<object>(null);

        /// <summary>
        /// Has an empty body; calling it on a task only marks the task as deliberately not awaited.
        /// </summary>
        public static void NoWarning(this Task task)
        {
            // Suppresses warning CS4014 on unawaited asynchronous calls
        }
    }
}
