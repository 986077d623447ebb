/*
 * Builds a ConcurrentQueue that keeps at most a fixed number of items. When the queue is full, the
 * capped Enqueue removes the oldest item, passes it to the optional callback, then adds the new
 * one. Add, EnqueueItems and Write all go through that Enqueue. ConsumeItems drains the queue and
 * also reports each removed item to the callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public class LimitedConcurrentQueue<T> : ConcurrentQueue<T>
    {
        private int m_size;
        private readonly Action<T> m_onDequeue = null;

        public LimitedConcurrentQueue(int size, Action<T> onDequeue = null)
        {
            m_size = size;
            m_onDequeue = onDequeue;
        }

        /// <summary>
        /// The cap is 2 raised to this argument: 10 gives 1024 items.
        /// </summary>
        public LimitedConcurrentQueue(uint fftSampleRate, Action<T> onDequeue = null)
        {
            m_size = (int)Math.Pow(2, fftSampleRate);
            m_onDequeue = onDequeue;
        }

        /// <summary>
        /// This hides the base Enqueue rather than overriding it, so only calls made through this
        /// type are capped.
        /// </summary>
        public new void Enqueue(T item)
        {
            // With a size of 3 holding [a, b, c], enqueuing d removes a, passes a to the callback,
            // and leaves [b, c, d].
            if ((Count) >= m_size)
            {
                if (TryDequeue(out var x))
                {
                    m_onDequeue?.Invoke(x);
                }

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
                Enqueue(x);
            }
        }

        /// <summary>
        /// Lazy: nothing is removed until the result is enumerated, and stopping early leaves the
        /// remaining items queued.
        /// </summary>
        public IEnumerable<T> ConsumeItems
        {
            get
            {
                while (Count > 0)
                {
                    if (this.TryDequeue(out var item))
                    {
                        m_onDequeue?.Invoke(item);
                        yield return item;
                    }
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
