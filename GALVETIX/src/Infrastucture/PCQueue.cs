using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Infrastucture
{
  /// <summary>
  /// Thread work queue
  /// </summary>
  public class PCQueue : IDisposable
  {
    /// <summary>
    /// Tasks are created unstarted and run by the workers, not by the scheduler.
    /// </summary>
    private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

    private readonly int m_workerCount;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workerCount">Worker thread count</param>
    public PCQueue(int workerCount)
    {
      m_workerCount = workerCount;
      // Create and start a separate Task for each consumer:
      for (int i = 0; i < workerCount; i++)
        Task.Factory.StartNew(Consume, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
    }

    /// <summary>
    /// Enqueue work
    /// </summary>
    /// <param name="action">Action to execute</param>
    /// <param name="ct">Cancellation token</param>
    public Task Enqueue(Action action, CancellationToken ct = default(CancellationToken))
    {
      var task = new Task(action, ct);
      // Add throws once Dispose has called CompleteAdding, or when the token is cancelled.
      m_queue.Add(task, ct);
      return task;
    }

    /// <summary>
    /// Enqueue task
    /// </summary>
    /// <param name="task"></param>
    /// <param name="ct">Cancellation token</param>
    public Task Enqueue(Task task, CancellationToken ct = default(CancellationToken))
    {
      m_queue.Add(task, ct);
      return task;
    }

    /// <summary>
    /// Wait all queued task are done
    /// </summary>
    public void Wait()
    {
      WaitAsync().Wait();
    }

    /// <summary>
    /// Wait all queued task are done
    /// </summary>
    public Task WaitAsync()
    {
      // Continuations run off the workers, which the barrier still holds while it completes.
      var tcs = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
      var barrier = new Barrier(m_workerCount, b => tcs.TrySetResult(0));

      // Enqueue one marker per worker; each worker holds at its marker until every worker has
      // reached one, so all previous work items are done. The lock keeps one call's markers
      // together, so concurrent calls can't split the workers between two barriers.
      lock (m_queue)
        for (int i = 0; i < m_workerCount; i++)
          Enqueue(() => barrier.SignalAndWait());
      return tcs.Task;
    }

    /// <summary>
    /// Enqueue work
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="func">Task to execute</param>
    /// <param name="ct">Cancellation Token</param>
    public Task<T> Enqueue<T>(Func<T> func, CancellationToken ct = default(CancellationToken))
    {
      var task = new Task<T>(func, ct);
      m_queue.Add(task, ct);
      return task;
    }

    void Consume()
    {
      foreach (var item in m_queue.GetConsumingEnumerable())
        try
        {
          // Tasks cancelled before their turn are skipped; RunSynchronously can still throw
          // InvalidOperationException if the task was already started, which is swallowed.
          if (!item.IsCanceled)
            item.RunSynchronously();
        }
        catch (InvalidOperationException) { }
    }

    public void Dispose()
    {
      // Workers finish items already queued and then exit.
      m_queue.CompleteAdding();
    }

    public IEnumerable<Task> GetScheduledTasks()
    {
      return m_queue.ToArray();
    }
  }
}
