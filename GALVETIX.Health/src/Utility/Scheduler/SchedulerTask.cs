using System;

namespace GALVETIX.Health.Utility.Scheduler
{
	/// <summary>
	/// Класс задачи планировщика, ссылки на будущие задачи создавать этим классом. Подразумевается его расширить классом с передачей параметров в метод выполнения
	/// </summary>
	public class SchedulerTask
	{
		#region Private Memebrs
		private TimeSpan m_executeTime;
		private TimeSpan m_duration;
		private bool m_repeatable;
		private Action m_taskMethod;
		private bool m_inProgress;
		private bool m_enabled = true;
		#endregion

		#region Constructors
		/// <summary>
		/// The first run is one duration from now, or at the next tick when startImmediately is
		/// set.
		/// </summary>
		public SchedulerTask(TimeSpan duration, bool repeatable, Action taskMethod, bool startImmediately = false)
		{
			m_executeTime = ThreadManager.SyncTime + (startImmediately ? TimeSpan.Zero : duration);
			m_duration = duration;
			m_repeatable = repeatable;
			m_taskMethod = taskMethod;
		} 
		#endregion

		/// <summary>
		/// Время старта задачи, когда настанет, планировщик вызовет Execute
		/// </summary>
		public TimeSpan ExecuteTime
		{
			get { return m_executeTime; }
		}

		/// <summary>
		/// Интервал, с которым будет выполняться задача
		/// </summary>
		public TimeSpan Duration
		{
			get { return m_duration; }
			// A new interval takes effect at the next Reset, not on the pending run.
			set { m_duration = value; }
		}

		/// <summary>
		/// Повторять задачу
		/// </summary>
		public bool Repeatable
		{
			get { return m_repeatable; }
			protected set { m_repeatable = value; }
		}

		/// <summary>
		/// Включена или выключена задача.
		/// При выключенной задачи, отсчет времени начинается только после ее включения.
		/// </summary>
		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled != value)
				{
					m_enabled = value;
					// Disabling keeps ExecuteTime; re-enabling restarts the countdown from that
					// moment.
					if (m_enabled) Reset();
				}
			}
		}
		/// <summary>
		/// Процесс выполнения задачи (может ли новый поток восстановить задачу)
		/// </summary>
		public bool InProgress
		{
			get { return m_inProgress; }
			set { m_inProgress = value; }
		}

		#region Public Methods
		/// <summary>
		/// Перессчитать время выполнения задачи
		/// </summary>
		public void Reset()
		{
			m_executeTime = ThreadManager.SyncTime + m_duration;
		}

		/// <summary>
		/// Выполнить таску только один раз
		/// </summary>
		public void Now()
		{
			// Due on the next scheduler tick. A repeatable task then returns to its normal
			// interval after it runs.
			m_executeTime = ThreadManager.SyncTime;
		}

		/// <summary>
		/// Выполнить таску через время
		/// </summary>
		/// <param name="duration">через какой интервал</param>
		public void Now(TimeSpan duration)
		{
			m_executeTime = ThreadManager.SyncTime + duration;
		}

		/// <summary>
		/// Override to run with parameters. With a null taskMethod this does nothing.
		/// </summary>
		public virtual void Execute()
		{
			if (m_taskMethod != null) m_taskMethod();
		} 
		#endregion
	}
}
