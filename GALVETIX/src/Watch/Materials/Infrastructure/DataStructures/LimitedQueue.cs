/*
 * Builds a non-thread-safe Queue that holds at most a fixed number of items. When the queue is
 * full, Enqueue removes the oldest item, passes it to the optional callback, and adds the new one.
 * Add, EnqueueItems and Write all route through that Enqueue. ConsumeItems drains the queue lazily
 * and reports each item to the callback.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public class LimitedQueue<T> : Queue<T>
    {
        private int m_size;
        private readonly Action<T> m_onDequeue = null;

        public LimitedQueue(int size, Action<T> onDequeue = null)
        {
            m_size = size;
            m_onDequeue = onDequeue;
        }

        public LimitedQueue(uint fftSampleRate, Action<T> onDequeue = null)
        {
            // The cap is 2 raised to this argument: 8 gives 256 items.
            m_size = (int)Math.Pow(2, fftSampleRate);
            m_onDequeue = onDequeue;
        }

        public new void Enqueue(T item)
        {
            // A size of zero or less makes this true on an empty queue, and Dequeue then throws
            // InvalidOperationException.
            if (Count >= m_size)
            {
                var x = this.Dequeue();
                m_onDequeue?.Invoke(x);
                base.Enqueue(item);
            }
            else
            {
                base.Enqueue(item);
            }
        }

        public void Add(T item)
        {
            this.Enqueue(item);
        }

        public void EnqueueItems(IEnumerable<T> items)
        {
            foreach (var x in items)
            {
                this.Enqueue(x);
            }
        }

        /// <summary>
        /// Items are removed only as the caller enumerates; an abandoned loop leaves the rest
        /// queued.
        /// </summary>
        public IEnumerable<T> ConsumeItems
        {
            get
            {
                while (Count > 0)
                {
                    var item = this.Dequeue();
                    m_onDequeue?.Invoke(item);
                    yield return item;
                }
            }
        }

        public void Write(T[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                this.Enqueue(data[i]);
            }
        }

        public void Print()
        {
            var local = 0;
            foreach (var x in this)
            {
                local++;
            }
        }
    }
}
