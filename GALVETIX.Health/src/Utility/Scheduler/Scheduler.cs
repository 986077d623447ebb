/*
 * Runs timed tasks from a single one-second timer. Each tick copies the task list under its lock
 * and rearms the timer. It then runs every enabled task whose ExecuteTime has passed and that is
 * not already running. After a run, repeatable tasks are rescheduled through Reset and one-shot
 * tasks are removed.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Health.Utility.Scheduler
{
	public class Scheduler
	{
		#region Private Members
		private ThreadManager.Timer m_timer;
		private List<SchedulerTask> m_tasks;
		#endregion

		public Scheduler()
		{
			m_tasks = new List<SchedulerTask>();
			m_timer = ThreadManager.CreateTimer("Scheduler", m_timer_Elapsed);
			m_timer.Interval = 1000;
			// AutoReset is off; the elapsed handler restarts the timer itself.
			m_timer.AutoReset = false;
		}

		public void Stop()
		{
			m_timer.Stop();
			m_tasks.Clear();
		}

		public void Start()
		{
			m_timer.Start();
		}

		#region Private Methods
		private void m_timer_Elapsed()
		{
			SchedulerTask[] tasks;
			using (Lock.LockManager.Lock(m_tasks))
			{
				tasks = m_tasks.ToArray();
			}

			// Rearming before any task runs keeps ticks coming even when a task is slow or throws.
			m_timer.Start();

			var now = ThreadManager.SyncTime;
			foreach (SchedulerTask task in tasks)
			{
				using (Lock.LockManager.Lock(task))
				{
					// InProgress stops a task that is still running from being started again by
					// another pass.
					if (!task.Enabled || task.ExecuteTime > now || task.InProgress) // not time
						continue;

					task.InProgress = true;
				}

				// The task runs outside its lock, so a long run does not block other readers of
				// the task's state. Exceptions are swallowed so that one failing task does not
				// stop the rest.
				try
				{
					task.Execute();
				}
				catch
				{
				}

				using (Lock.LockManager.Lock(task))
				{
					// Reset sets ExecuteTime to now plus Duration. For example, a 5 s task that
					// ran at 100 s is next due at 105 s and runs on the first one-second tick at
					// or after that time.
					if (task.Repeatable)
						task.Reset();
					else
						this.RemoveTask(task);
					task.InProgress = false;
				}
			}
		} 
		#endregion

		public void RemoveTask(SchedulerTask task)
		{
			using (Lock.LockManager.Lock(m_tasks))
			{
				m_tasks.Remove(task);
			}
		}

		public SchedulerTask AddTask(TimeSpan duration, bool repeatable, Action taskMethod)
		{
			// The first run comes after one full duration, not immediately.
			var task = new SchedulerTask(duration, repeatable, taskMethod, false);
			this.AddTask(task);
			return task;
		}

		public void AddTask(SchedulerTask task)
		{
			using (Lock.LockManager.Lock(m_tasks))
			{
				m_tasks.Add(task);
			}
		}
	}
}
