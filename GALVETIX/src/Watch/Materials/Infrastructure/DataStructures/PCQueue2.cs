/*
 * Runs items through an IPcQueueItemProcessor on background workers. Enqueue wraps Process(item)
 * in an unstarted Task<R>, adds it to a blocking collection and returns the task to the caller.
 * Workers started by StartQueue take tasks from the collection and run them. Items enqueued before
 * StartQueue wait until workers exist. Dispose stops new additions; workers end once the
 * collection is empty.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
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
            m_queue.Add(task, ct);
            return task;
        }

        public void StartQueue(int workerCount = 1)
        {
            for (int i = 0; i < workerCount; i++)
            {
                // Each call adds more workers, so calling StartQueue twice doubles them; with more
                // than one worker, tasks may finish out of order.
                Task.Factory.StartNew(Consume);
            }
        }

        private void Consume()
        {
            foreach (Task task in m_queue.GetConsumingEnumerable())
            {
                try
                {
                    if (!task.IsCanceled)
                    {
                        // Runs on the worker's own thread; a task cancelled while waiting is
                        // skipped. A fault in Process is stored in the returned task instead of
                        // being thrown here.
                        task.RunSynchronously();
                    }
                }
                catch (InvalidOperationException) { }
            }
        }

        public void Dispose()
        {
            m_queue.CompleteAdding();
        }
    }
}
