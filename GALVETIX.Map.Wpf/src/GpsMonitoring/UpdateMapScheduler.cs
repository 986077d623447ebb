/*
 * Runs queued map tasks one at a time from a timer that fires about every 100 ms. The queue holds
 * at most two tasks. Each tick copies the queue under a lock, starts the first task that is due,
 * waits while that task runs, and removes tasks once they complete. A task whose ExecuteTime has
 * not come yet is held back only while the last completion was less than 2 seconds ago.
 */
using GALVETIX.Lock;
using GALVETIX.Map.Wpf.GpsMonitoring.MapWidget.Map2D;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class UpdateMapScheduler
    {
        ThreadManager.Timer m_timer;
        private List<MapSchedulerTask> m_tasks;
        private MapSchedulerTask taskAtWork = null;
         bool m_isCollectionChanged = true;
        DateTimeEx lastUpdate = DateTimeEx.MinValue;

        public UpdateMapScheduler()
        {
            m_tasks = new List<MapSchedulerTask>();
            m_timer = ThreadManager.CreateTimer("Scheduler", m_timer_Elapsed);
            m_timer.Interval = 100;
            // With AutoReset off, the handler restarts the timer itself on each tick.
            m_timer.AutoReset = false;
        }

        public void Stop()
        {
            m_timer.Stop();
            // Pending tasks are dropped, so Start resumes ticking with an empty queue until
            // AddTask is called.
            m_tasks.Clear();
        }
        public void Start()
        {
            m_timer.Start();
        }
        private void m_timer_Elapsed()
        {
            // Restarting first keeps the ticks going even when this handler returns early.
            m_timer.Start();
            // Nothing is done until AddTask runs, a task gets deferred or a started task is pending.
            if (!m_isCollectionChanged && taskAtWork == null)
            {
                return;
            }
            MapSchedulerTask[] tasks;
            DateTimeEx now;
            using (GALVETIX.Lock.LockManager.Lock(m_tasks))
            {

                tasks = m_tasks.ToArray();
                m_isCollectionChanged = false;
            }
            now = DateTimeEx.Now;
            foreach (MapSchedulerTask task in tasks)
            {
                using (LockManager.Lock(task))
                {
                    // While a started task is still running, no other task is started in this
                    // tick.
                    if (taskAtWork != null && !taskAtWork.IsCompleted)
                    {
                        break;
                    }
                    // lastUpdate starts at MinValue, so before any task has completed the 2-second
                    // test fails and a task runs even if its ExecuteTime is still ahead. Deferring
                    // sets the flag so the next tick checks again.
                    if (task.ExecuteTime > now && DateTimeEx.Now - lastUpdate < TimeSpan.FromSeconds(2))
                    {
                        m_isCollectionChanged = true;
                        continue;
                    }
                }

                try
                {
                    if (task.Status != TaskStatus.RanToCompletion)
                    {
                        // Any exception from Start or RemoveTask is swallowed by the empty catch
                        // below.
                        task.Start();
                        taskAtWork = task;
                    }
                    else
                    {
                        RemoveTask(task);
                        if (task == taskAtWork)
                        {
                            taskAtWork = null;
                            lastUpdate = DateTimeEx.Now;
                        }
                        continue;
                    }
                }
                catch { }
                using (LockManager.Lock(taskAtWork))
                {
                    // A task that finishes within this tick is removed at once and stamps
                    // lastUpdate, which starts the 2-second deferral window again.
                    if (taskAtWork.IsCompleted)
                    {
                        taskAtWork = null;
                        RemoveTask(task);
                        lastUpdate = DateTimeEx.Now;
                    }
                }
            }

        }
        public void RemoveTask(MapSchedulerTask task)
        {
            using (LockManager.Lock(m_tasks))
            {
                m_tasks.Remove(task);
            }
        }
        public void AddTask(MapSchedulerTask task)
        {
            using (LockManager.Lock(m_tasks))
            {
                // When two tasks are queued, the newer one is replaced: A and B plus C gives A and
                // C, so the oldest pending task is never displaced.
                if (m_tasks.Count == 2)
                    m_tasks.Remove(m_tasks[1]);
                m_tasks.Add(task);
                m_isCollectionChanged = true;
            }
        }


    }
}
