/*
 * Wraps a sequence in an enumerator that reads ahead up to limit + 1 items during construction, so
 * callers can check FullyBuffered or BufferedCount before consuming, then replays the buffer and
 * continues with the rest of the source.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public class BufferedIEnumerable<T> : IEnumerator<T>
    {
        private readonly IEnumerator<T> m_enumerator;
        private List<T> m_buffer;
        public bool CanMove { get; private set; }
        public bool FullyBuffered { get; private set; }

        public int BufferedCount
        {
            get
            {
                return m_buffer.Count;
            }
        }

        public BufferedIEnumerable(IEnumerable<T> iterator, int limit, Func<T, bool> checkIfSkipElement = null)
        {
            m_enumerator = iterator.GetEnumerator();

            m_buffer = new List<T>(limit);
            // Stops once the buffer exceeds limit, so with limit 2 and source 1,2,3,4,... it holds
            // 1,2,3; an item matching checkIfSkipElement first drops the oldest buffered item, so
            // the count stays the same once the buffer is non-empty.
            while (m_buffer.Count <= limit && (CanMove = m_enumerator.MoveNext()))
            {
                if (checkIfSkipElement != null && checkIfSkipElement(m_enumerator.Current))
                {
                    if (m_buffer.Any())
                        m_buffer.RemoveAt(0);
                    m_buffer.Add(m_enumerator.Current);
                    continue;
                }

                m_buffer.Add(m_enumerator.Current);
            }
            // Advances once more so Current holds the first unbuffered item (4 in the example),
            // which Items yields right after the buffer; false here marks the source exhausted.
            CanMove = m_enumerator.MoveNext();
            FullyBuffered = !CanMove;
            m_res = Items().GetEnumerator();
        }

        public IEnumerable<T> Items()
        {
            foreach (var item in m_buffer) yield return item;
            if (FullyBuffered) yield break;

            yield return m_enumerator.Current;
            while (CanMove = m_enumerator.MoveNext())
                yield return m_enumerator.Current;
        }

        public void Dispose()
        {
            m_res.Dispose();
            m_enumerator.Dispose();
        }

        public bool MoveNext()
        {
            return m_res.MoveNext();
        }

        public void Reset()
        {
            m_res.Reset();
        }

        public T Current
        {
            get { return m_res.Current; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        private IEnumerator<T> m_res;
    }
}
