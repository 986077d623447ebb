/*
 * Runs queued items through an IPcQueueItemProcessor on worker tasks and hands back each item's
 * result as a Task. Enqueue only creates an unstarted task. Nothing runs until StartQueue launches
 * the consumers, which take tasks off the queue and run them synchronously.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Infrastucture
{
  public interface IPcQueueItemProcessor<T, R>
  {
    Task<R> Enqueue(T item);
    R Process(T item);
  }

  public class PCQueue2<T, R> : IDisposable
  {
    private readonly IPcQueueItemProcessor<T, R> m_processor;
    private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

    public PCQueue2(IPcQueueItemProcessor<T, R> processor)
    {
      m_processor = processor;
    }

    public Task<R> Enqueue(T item, CancellationToken ct = default(CancellationToken))
    {
      var task = new Task<R>(() => m_processor.Process(item), ct);
      // Add throws if the token is already cancelled, and also throws after Dispose.
      m_queue.Add(task, ct);
      return task;
    }

    public void StartQueue(int workerCount = 1)
    {
      // Create and start a separate Task for each consumer:
      for (int i = 0; i < workerCount; i++)
        Task.Factory.StartNew(Consume);
    }

    void Consume()
    {
      foreach (var item in m_queue.GetConsumingEnumerable())
        try
        {
          // A task whose token was cancelled while it waited in the queue is skipped and stays
          // Canceled.
          if (!item.IsCanceled)
            item.RunSynchronously();
        }
        catch (InvalidOperationException) { }
    }

    public void Dispose()
    {
      // The consumers finish the items still queued, then their loops end.
      m_queue.CompleteAdding();
    }
  }
}
