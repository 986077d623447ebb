using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    /// <summary>
    /// Producer-consumer queue that runs queued tasks in order on a fixed number of dedicated
    /// worker threads.
    /// </summary>
    public class PCQueue : IDisposable
    {
        private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();
        private readonly int m_workerCount;

        public PCQueue(int workerCount)
        {
            m_workerCount = workerCount;
            for (int i = 0; i < workerCount; i++)
            {
                // Each worker blocks on the queue until it is marked complete by Dispose.
                Task.Factory.StartNew(Consume, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Returns an unstarted task that a worker runs; the token cancels it before it runs and
        /// also stops a blocked add.
        /// </summary>
        public Task Enqueue(Action action, CancellationToken ct = default(CancellationToken))
        {
            var task = new Task(action, ct);
            m_queue.Add(task, ct);
            return task;
        }

        public Task Enqueue(Task task, CancellationToken ct = default(CancellationToken))
        {
            m_queue.Add(task, ct);
            return task;
        }

        /// <summary>
        /// Blocks until every task queued before this call has run.
        /// </summary>
        public void Wait()
        {
            this.WaitAsync().Wait();
        }

        /// <summary>
        /// One marker a worker; each worker holds at its marker until every worker has reached one,
        /// so all earlier tasks are done. The lock keeps one call's markers together, and
        /// continuations run off the workers, which the barrier still holds while it completes.
        /// </summary>
        public Task WaitAsync()
        {
            var tcs = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
            var barrier = new Barrier(m_workerCount, b => tcs.TrySetResult(0));
            lock (m_queue)
                for (int i = 0; i < m_workerCount; i++)
                    this.Enqueue(() => barrier.SignalAndWait());
            return tcs.Task;
        }

        public Task<TResult> Enqueue<TResult>(Func<TResult> func, CancellationToken ct = default(CancellationToken))
        {
            var task = new Task<TResult>(func, ct);
            m_queue.Add(task, ct);
            return task;
        }

        private void Consume()
        {
            foreach (Task task in m_queue.GetConsumingEnumerable())
            {
                try
                {
                    if (!task.IsCanceled)
                    {
                        // Runs on the worker thread; a task cancelled after the check throws
                        // InvalidOperationException, which is skipped.
                        task.RunSynchronously();
                    }
                }
                catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// Stops accepting work; workers finish the tasks already queued and then exit.
        /// </summary>
        public void Dispose()
        {
            m_queue.CompleteAdding();
        }

        public IEnumerable<Task> GetScheduledTasks()
        {
            return m_queue.ToArray();
        }
    }
}
