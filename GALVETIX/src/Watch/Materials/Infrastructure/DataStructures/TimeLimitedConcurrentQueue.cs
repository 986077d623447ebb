/*
 * Builds a ConcurrentQueue that drops items older than a time span, as read through getTime, or
 * beyond a maximum count. It also keeps each item in a dictionary under its absolute position, for
 * GetItem. Enqueue, GetItem and ConsumeItems use the same lock. Eviction runs only inside Enqueue,
 * before the new item is added, so stale items stay until the next enqueue. Each removal, by
 * eviction or by consuming, goes to the optional callback and advances the removed counter that
 * keeps the dictionary keys aligned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using GALVETIX.Lock;
using GALVETIX.Time;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public class TimeLimitedConcurrentQueue<T> : ConcurrentQueue<T>
    {
        private readonly TimeSpan m_timespan;
        private readonly Func<T, DateTimeEx> m_getTime;
        private readonly int m_maxCount;
        private readonly Action<T> m_onDequeue;
        /// <summary>
        /// Count of items ever removed; it is also the absolute index of the current head.
        /// </summary>
        private int m_removedCount;

        private readonly object m_lock = new object();
        private Dictionary<int, T> m_dict = new Dictionary<int, T>();

        public TimeLimitedConcurrentQueue(TimeSpan timespan, Func<T, DateTimeEx> getTime, int maxCount, Action<T> onDequeue = null)
        {
            m_timespan = timespan;
            m_getTime = getTime;
            m_maxCount = maxCount;
            m_onDequeue = onDequeue;
        }

        /// <summary>
        /// Index is absolute across the queue's lifetime and is used directly as the
        /// dictionary key.
        /// </summary>
        public T GetItem(int index)
        {
            // Throws KeyNotFoundException for an index already removed or not yet added: after 3
            // removals, index 2 fails.
            using (LockManager.Lock(m_lock))
            {
                return m_dict[index];
            }
        }

        private void RemoveExpired()
        {
            while (true)
            {
                if (!this.TryPeek(out var p))
                {
                    break;
                }

                // Only the head is checked, so age eviction relies on items arriving in time
                // order. Count is checked before the new item is added, so with maxCount 5 the
                // queue can hold 6 items right after Enqueue.
                if ((this.Count <= m_maxCount) && (DateTimeEx.Now - m_getTime(p) <= m_timespan))
                {
                    break;
                }

                if (this.TryDequeue(out var item))
                {
                    // The head's key equals the removed count, so this removes exactly the
                    // dequeued item's entry.
                    m_dict.Remove(m_removedCount);
                    m_removedCount++;
                    m_onDequeue?.Invoke(item);
                }
            }
        }

        public new void Enqueue(T item)
        {
            using (LockManager.Lock(m_lock))
            {
                RemoveExpired();

                base.Enqueue(item);

                // With 2 items removed and a Count of 4 after adding, the new item's key is 5, and
                // the live keys run from 2 to 5.
                var key = this.Count - 1 + m_removedCount;
                m_dict.Add(key, item);
            }
        }

        public IEnumerable<T> ConsumeItems
        {
            get
            {
                // The using block spans every yield, so the lock object is released only when
                // enumeration ends or the enumerator is disposed.
                using (LockManager.Lock(m_lock))
                {
                    while (Count > 0)
                    {
                        if (this.TryDequeue(out var item))
                        {
                            m_dict.Remove(m_removedCount);
                            m_removedCount++;
                            m_onDequeue?.Invoke(item);
                        }
                        yield return item;
                    }
                }
            }
        }
    }
}
