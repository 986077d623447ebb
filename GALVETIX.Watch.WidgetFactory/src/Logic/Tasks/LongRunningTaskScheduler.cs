/*
 * A task scheduler that starts a new background thread in the given apartment state for every
 * queued task and keeps no queue of its own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
    /// <summary>
    /// Runs each task on a thread of its own, in the given apartment.
    /// </summary>
    public class LongRunningTaskScheduler : TaskScheduler
    {
        private readonly ApartmentState m_apartmentState;

        public LongRunningTaskScheduler(ApartmentState apartmentState)
        {
            m_apartmentState = apartmentState;
        }

        protected override void QueueTask(Task task)
        {
            var thread = new Thread(() => TryExecuteTask(task)) { IsBackground = true };
            // Set before Start, since a thread's apartment cannot change once it runs.
            thread.SetApartmentState(m_apartmentState);
            thread.Start();
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // A task runs inline only on a thread already in the right apartment; otherwise this
            // returns false and the task keeps its own thread.
            return Thread.CurrentThread.GetApartmentState() == m_apartmentState && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return Enumerable.Empty<Task>();
        }
    }
}
