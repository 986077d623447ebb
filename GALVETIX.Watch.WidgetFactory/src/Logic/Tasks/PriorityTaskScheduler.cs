/*
 * Tasks queued through this scheduler land in a shared list under its lock, and QueueTask pulses
 * the worker thread that the constructor starts. That thread waits while the list is empty, takes
 * one task out, and runs it outside the lock so that new tasks can queue meanwhile.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
    /// <summary>
    /// Runs its tasks one at a time on its own background thread: the highest SporadicTask
    /// priority first, tasks of one priority in the order they came.
    /// </summary>
    public class PriorityTaskScheduler : TaskScheduler
    {
        private readonly List<Task> m_queue = new List<Task>();

        public PriorityTaskScheduler()
        {
            new Thread(Run) { IsBackground = true, Name = nameof(PriorityTaskScheduler) }.Start();
        }

        protected override void QueueTask(Task task)
        {
            lock (m_queue)
            {
                m_queue.Add(task);
                Monitor.Pulse(m_queue);
            }
        }

        private void Run()
        {
            while (true)
            {
                Task next;
                lock (m_queue)
                {
                    while (m_queue.Count == 0)
                        Monitor.Wait(m_queue);
                    // Tasks that are not SporadicTask count as priority 0; OrderByDescending is
                    // stable, so tasks of equal priority keep their queue order.
                    next = m_queue.OrderByDescending(t => (t as SporadicTask)?.Priority ?? 0).First();
                    m_queue.Remove(next);
                }
                TryExecuteTask(next);
            }
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Refusing inline execution keeps every task on the worker thread, one at a time.
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (m_queue)
                return m_queue.ToArray();
        }
    }
}
