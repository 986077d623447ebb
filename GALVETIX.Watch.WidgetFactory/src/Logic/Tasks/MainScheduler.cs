/*
 * Routes actions to one of four execution paths by TaskType. Background actions start on a
 * long-running task factory and are remembered per delegate. Periodic and sporadic actions are
 * wrapped with a budget of 500 and started on one shared priority scheduler. Long-running actions
 * go to the STA factory. A process-wide Instance exists, and a public constructor lets callers
 * supply their own STA factory.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
  public class MainScheduler
  {
    private readonly double m_budget;
    private readonly TaskFactory m_backgroundTaskFactory;
    private readonly TaskFactory m_staTaskFactory;
    private readonly PriorityTaskScheduler m_preemptiveScheduler;
    /// <summary>
    /// Keyed by the delegate instance, and entries are never removed, so a given delegate is
    /// started as a background task at most once for the life of this scheduler.
    /// </summary>
    private readonly Dictionary<object, Task> m_baseQueue = new Dictionary<object, Task>();

    private MainScheduler()
    {
      m_budget = 500;
      m_backgroundTaskFactory = new TaskFactory(
        TaskCreationOptions.LongRunning,
        TaskContinuationOptions.None
      );
      m_staTaskFactory = new TaskFactory(new LongRunningTaskScheduler(ApartmentState.STA));
      m_preemptiveScheduler = new PriorityTaskScheduler();
    }

    /// <summary>
    /// This constructor replaces the STA factory; other task types use the fields set by the
    /// private constructor.
    /// </summary>
    public MainScheduler(TaskFactory staTaskFactory) : this()
    {
      m_staTaskFactory = staTaskFactory;
    }

    /// <summary>
    /// Built with the private constructor, so it uses the internally created STA long-running
    /// scheduler.
    /// </summary>
    public static readonly MainScheduler Instance = new MainScheduler();

    public void Enqueue(Action action, TaskType type)
    {
      switch (type)
      {
        case TaskType.Background:
          if (m_baseQueue.ContainsKey(action) == false)
          {
            var task = m_backgroundTaskFactory.StartNew(action);
            m_baseQueue.Add(action, task);
          }

          break;
        case TaskType.Periodic:
          var reccurentTask = new PeriodicTask(action, m_budget);
          reccurentTask.Start(m_preemptiveScheduler);
          break;
        case TaskType.Sporadic:
          var preemptiveTask = new SporadicTask(action, m_budget);
          preemptiveTask.Start(m_preemptiveScheduler);
          break;
        case TaskType.LongRunning:
          m_staTaskFactory.StartNew(action);
          break;
      }
    }
  }
}
