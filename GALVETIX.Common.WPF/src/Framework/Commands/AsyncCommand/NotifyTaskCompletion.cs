using System.Threading.Tasks;

namespace GALVETIX.Common.WPF.Framework.Commands.AsyncCommand
{
    /// <summary>
    /// One execution of an <see cref="AsyncCommand{TResult}"/>: its task, and a task that
    /// completes with it but never fails, so that it can be awaited without handling errors.
    /// </summary>
    public class NotifyTaskCompletion<TResult>
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            TaskCompleted = WatchTaskAsync(task);
        }

        public Task<TResult> Task { get; }

        /// <summary>
        /// Completes when <see cref="Task"/> completes, whether it succeeded, failed or was cancelled.
        /// </summary>
        public Task TaskCompleted { get; }

        public bool IsCompleted => Task.IsCompleted;

        private static async Task WatchTaskAsync(Task task)
        {
            try
            {
                await task;
            }
            catch
            {
                // the outcome stays in Task; this task only tells that it is over
            }
        }
    }
}
