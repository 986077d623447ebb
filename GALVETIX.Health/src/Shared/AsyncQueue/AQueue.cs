/*
 * Runs one worker task that hands items to the processor delegate one at a time. Everything in the
 * force list (m_innerQueue2) goes before anything in the normal list (m_innerQueue1), and each
 * list keeps its own order. StartQueue creates the lists and the worker; before that and after a
 * stop both lists are null, so enqueued items are dropped and Count, Contains and EnumAllItems
 * report nothing. A null item in the normal list is the stop marker, so null is never a real item.
 * Every add sets m_waitEvent, and the worker resets it only when both lists are empty; both happen
 * under m_syncQueue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using GALVETIX.Lock;
using GALVETIX.Time;
using GALVETIX.Health;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.AsyncQueue
{
    public class AQueue<T> : IDisposable where T : class
    {
        #region Variables

        /// <summary>
        /// Keeps StartQueue, StopQueue and StopForce from running at the same time; m_syncQueue
        /// guards the lists and the event.
        /// </summary>
        private readonly object m_syncObject = new object();
        private ManualResetEvent m_waitEvent = new ManualResetEvent(false);
        private readonly object m_syncQueue = new object();

        private List<T> m_innerQueue1;
        private List<T> m_innerQueue2;
        private Task m_workTask;
        private Action<T> m_itemProcessor;
        private bool m_started;
        private bool m_background;
        private string m_name;

        #endregion

        #region Public
        public AQueue(string name, bool background, IAQueueItemProcessor<T> queueProcessor)
        {
            m_name = name;
            m_background = background;
            // Binds the processor's Process method here, so items go to that object for the whole
            // life of the queue.
            m_itemProcessor = queueProcessor.Process;
        }

        public AQueue(string name, bool background, Action<T> itemProcessor)
        {
            m_name = name;
            m_background = background;
            m_itemProcessor = itemProcessor;
        }

        public void Dispose()
        {
            // Stops without processing what is still pending, then releases the wake event; after
            // this m_waitEvent is null.
            StopForce();

            if (m_waitEvent != null)
            {
                try
                {
                    m_waitEvent.Dispose();
                }
                catch { }

                m_waitEvent = null;
            }            
        }        

        public string Name
        {
            get { return m_name; }
        }

        public int Count
        {
            get
            {
                lock (m_syncQueue)
                {
                    // Zero before StartQueue and after a stop. While the stop marker sits in the
                    // list, it is counted.
                    if (m_innerQueue1 == null || m_innerQueue2 == null)
                        return 0;

                    return m_innerQueue1.Count + m_innerQueue2.Count;
                }
            }
        }

        public void StartQueue()
        {
            using (LockManager.Lock(m_syncObject))
            {
                // A restart first stops any running worker, which gets time to finish the items
                // already queued.
                StopQueue();
                try
                {
                    // Set before the task starts, because the worker leaves as soon as it sees
                    // m_started false.
                    m_started = true;

                    m_innerQueue1 = new List<T>();
                    m_innerQueue2 = new List<T>();
                    m_workTask = ThreadManager.StartTask("AQueue: " + m_name, processQueue);
                }
                catch 
                {
                    // If the task cannot be started, the half-built state is torn down before the
                    // exception goes on.
                    StopQueue();
                    throw;
                }
            }
        }

        public void StopQueue()
        {
            using (LockManager.Lock(m_syncObject))
            {
                if (m_innerQueue1 == null || m_innerQueue2 == null)
                    return;
                                                
                try
                {
                    if (m_workTask != null)
                    {
                        lock (m_syncQueue)
                        {
                            // The marker goes behind the pending normal items, so the worker
                            // processes those, and every force item, before it stops; the wait
                            // below is capped at C_WAIT_STOP_QUEUE.
                            m_innerQueue1.Add(null);
                            m_waitEvent.Set();
                        }
                        Stopwatch sw = new Stopwatch();
                        sw.Start();
                        while (!m_workTask.IsCompleted && sw.Elapsed < Constants.C_WAIT_STOP_QUEUE)
                            ThreadManager.Sleep(10);
                    }
                }
                catch { }
                finally
                {
                    // The state is reset even when the worker has not finished in time; a worker
                    // still busy then sees null lists at its next check and leaves.
                    m_started = false;
                    m_innerQueue1 = null;
                    m_innerQueue2 = null;
                    m_workTask = null;
                }
            }
        }

        public void StopForce()
        {
            using (LockManager.Lock(m_syncObject))
            {
                if (m_innerQueue1 == null || m_innerQueue2 == null)
                    return;

                try
                {
                    if (m_workTask != null)
                    {
                        lock (m_syncQueue)
                        {
                            // Unlike StopQueue, pending items are discarded first, so the marker
                            // is the next item the worker takes; the wait is capped at
                            // C_WAIT_STOP_QUEUE_FORCE.
                            m_innerQueue1.Clear();
                            m_innerQueue2.Clear();
                            m_innerQueue1.Add(null);
                            m_waitEvent.Set();
                        } 
                        DateTimeEx dt = DateTimeEx.Now;
                        while (!m_workTask.IsCompleted && (DateTimeEx.Now - dt) < Constants.C_WAIT_STOP_QUEUE_FORCE)
                            ThreadManager.Sleep(10);
                    }
                }
                catch { }
                finally
                {
                    m_started = false;
                    m_innerQueue1 = null;
                    m_innerQueue2 = null;
                    m_workTask = null;
                }
            }
        }

        public void ClearPendingData()
        {
            lock (m_syncQueue)
            {
                if (m_innerQueue1 == null || m_innerQueue2 == null)
                    return;

                m_innerQueue1.Clear();
                m_innerQueue2.Clear();
            }
        }

        public void EnqueueItem(T item)
        {
            // Items given before StartQueue or after a stop are dropped without notice.
            if (m_innerQueue1 == null)
                return;
              
            lock (m_syncQueue)
            {
                m_innerQueue1.Add(item);                
                m_waitEvent.Set();
            }           
        }

        public void EnqueueItemForce(T item)
        {
            // Same as EnqueueItem, but the item goes ahead of every normal item; among force items
            // the order is kept.
            if (m_innerQueue2 == null)
                return;

            lock (m_syncQueue)
            {
                m_innerQueue2.Add(item);
                m_waitEvent.Set();
            }
        }

        public bool Contains(T item)
        {
            if (m_innerQueue1 == null || m_innerQueue2 == null)
                return false;

            lock (m_syncQueue)
            {
                return m_innerQueue1.Contains(item) || m_innerQueue2.Contains(item);
            }
        }

        public void Remove(T item)
        {
            lock (m_syncQueue)
            {
                if (m_innerQueue1 != null)
                    m_innerQueue1.Remove(item);

                if (m_innerQueue2 != null)
                    m_innerQueue2.Remove(item);
            }
        }

        /// <summary>
        /// Yields force items and then normal ones, in the order the worker would take them, and
        /// skips the stop marker. The lock is held from the first MoveNext until the enumeration
        /// ends or is disposed, so enqueuing and processing wait until then.
        /// </summary>
        public IEnumerable<T> EnumAllItems()
        {
            lock (m_syncQueue)
            {
                if (m_innerQueue2 != null)
                {
                    foreach (var item in m_innerQueue2)
                        if (item != null)
                            yield return item;
                }

                if (m_innerQueue1 != null)
                {
                    foreach (var item in m_innerQueue1)
                        if (item != null)
                            yield return item;
                }
            }
        }
        #endregion

        #region Private
        private void processQueue()
        {
            while (true)
            {
                try
                {
                    if (!m_started)
                    {
                        ClearPendingData();
                        break;
                    }

                    // Wakes at least every 10 seconds to recheck m_started even without a signal.
                    // The event stays set while items remain, so a backlog is drained without
                    // waiting.
                    m_waitEvent.WaitOne(10000);

                    try
                    {
                        // A stop may have nulled the lists while this thread was waiting.
                        if (!m_started || m_innerQueue1 == null || m_innerQueue2 == null)
                            break;

                        var item = (T)null;
                        var itemExists = true;

                        lock (m_syncQueue)
                        {
                            // Force list first: with force item F and normal items A then B
                            // queued, the order is F, A, B.
                            if (m_innerQueue2.Count > 0)
                            {
                                item = m_innerQueue2[0];
                                m_innerQueue2.RemoveAt(0);
                            }
                            else if (m_innerQueue1.Count > 0)
                            {
                                item = m_innerQueue1[0];
                                m_innerQueue1.RemoveAt(0);
                            }
                            else
                                itemExists = false;
                        }

                        if (itemExists)
                        {
                            // The stop marker: no later item is taken.
                            if (item == null)
                            {
                                m_started = false;
                                break;
                            }
                            else
                            {
                                try
                                {
                                    // Exceptions from the processor are swallowed, so one bad item
                                    // does not end the worker.
                                    if (m_itemProcessor != null)
                                       m_itemProcessor(item);
                                }
                                catch { }
                            }
                        }
                    }
                    finally
                    {
                        lock (m_syncQueue)
                        {
                            // The reset shares the lock with the adds. An item added before this
                            // check keeps the event set, and one added after sets it again. The
                            // null checks cover lists or an event cleared in the meantime by a
                            // stop or Dispose.
                            if ((m_innerQueue1?.Count ?? 0) == 0 && (m_innerQueue2?.Count ?? 0) == 0)
                                m_waitEvent?.Reset();
                        }
                    }
                }
                catch
                {
                    // Any other failure, such as waiting on a released event, is ignored while the
                    // queue runs; once stopped, the worker ends.
                    if (!m_started)
                        break;
                }
            }
        }
        #endregion
    }
}
