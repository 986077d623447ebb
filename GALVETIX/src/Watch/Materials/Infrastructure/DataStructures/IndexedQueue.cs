/*
 * Provides a growable ring-buffer queue that can also answer Contains and IndexOf from a
 * dictionary instead of a scan, plus three types built on it. IndexedQueue keeps items in m_array
 * from m_start for m_len slots, and records for each value the start and length at the time it was
 * written, from which IndexOf works out the current position. IndexedQueueInv reverses the index
 * order, so index 0 and Peek refer to the newest item. SyncIndexedQueue wraps either one behind a
 * lock and raises BeginUpdate and EndUpdate around changes, and FilteredIndexedQueue adds an input
 * filter and trimming by size and age.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Lock;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public class IndexedQueue<T> : IList<T>, IEnumerable
    {
        /// <summary>
        /// Set once; when false, m_dict stays null and Contains and IndexOf throw.
        /// </summary>
        private readonly bool m_supportsIndexOf;

        /// <summary>
        /// Logical item i lives at m_array[(m_start + i) % m_array.Length]; m_len is protected so
        /// the inverted subclass can test for emptiness.
        /// </summary>
        private T[] m_array;
        private int m_start;
        protected int m_len;

        /// <summary>
        /// Maps each value to the start and length in effect when it was placed; IndexOf subtracts
        /// the current start from their sum. Keys are values, so equal values share one entry, and
        /// the latest placement wins.
        /// </summary>
        private Dictionary<T, Tuple<int, int>> m_dict;

        public IndexedQueue(int initialBufferSize, bool supportsIndexOf)
        {
            m_supportsIndexOf = supportsIndexOf;

            if (m_supportsIndexOf)
            {
                m_dict = new Dictionary<T, Tuple<int, int>>();
            }

            m_array = new T[initialBufferSize];
            m_start = 0;
            m_len = 0;
        }

        public void Enqueue(T t)
        {
            // A resize happens only when the buffer is full and doubles it. Items are copied in
            // logical order to the front, the start resets to 0, and the dictionary is rebuilt as
            // (0, i) so IndexOf keeps working. Example: capacity 5, start 3, full; the items in
            // slots 3, 4, 0, 1, 2 move to slots 0 to 4 of a 10-slot array.
            if (m_len == m_array.Length)
            {
                T[] newArray = new T[m_array.Length * 2];

                var newDict = new Dictionary<T, Tuple<int, int>>(m_array.Length * 2);

                for (int i = 0; i < m_len; i++)
                {
                    // m_len equals the old buffer length here, so this modulo wraps over the old
                    // array.
                    var item = m_array[(m_start + i) % m_len];
                    newArray[i] = item;
                    if (m_supportsIndexOf)
                    {
                        newDict.Add(item, Tuple.Create(0, i));
                    }
                }

                m_start = 0;
                m_array = newArray;

                if (m_supportsIndexOf)
                {
                    m_dict.Clear();
                    m_dict = newDict;
                }
            }

            // Writes just after the last item, wrapping to the front of the buffer when needed.
            m_array[(m_start + m_len) % m_array.Length] = t;

            if (m_supportsIndexOf)
            {
                m_dict[t] = Tuple.Create(m_start, m_len);
            }

            m_len++;
        }

        public T Dequeue()
        {
            if (m_len == 0)
            {
                throw new InvalidOperationException();
            }

            // Reads the head before moving the start; the slot is not cleared, so the array keeps
            // the dequeued value until it is overwritten.
            T value = m_array[m_start];
            m_start = (m_start + 1) % m_array.Length;
            m_len--;
            if (m_supportsIndexOf)
            {
                m_dict.Remove(value);
            }
            return value;
        }

        public virtual T Peek()
        {
            if (m_len == 0)
            {
                throw new InvalidOperationException();
            }

            return this[0];
        }

        public virtual int IndexOf(T item)
        {
            if (!m_supportsIndexOf)
            {
                throw new InvalidOperationException();
            }

            if (!m_dict.ContainsKey(item))
            {
                return -1;
            }
            // Example: a value written when the start was 0 and the length 3 is stored as (0, 3);
            // after two dequeues the start is 2, so its index is (0 + 3 - 2) % length = 1.
            var (index, offset) = m_dict[item];
            var inStart = index;

            return (inStart + offset - m_start) % m_array.Length;
        }

        /// <summary>
        /// Scans from index 0 through the virtual indexer, so an inverted queue is searched newest
        /// first.
        /// </summary>
        public int FindFirstIndex(Predicate<T> predicate)
        {
            for (int i = 0; i < Count; i++)
            {
                if (predicate(this[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        public virtual T this[int index]
        {
            // No range check is made here; the index is only wrapped into the buffer.
            get { return m_array[(m_start + index) % m_array.Length]; }
            set
            {
                if (m_supportsIndexOf)
                {
                    m_dict.Remove(m_array[(m_start + index) % m_array.Length]);
                    // Stored in the same (start, length) form as Enqueue, so IndexOf returns this
                    // index until the start moves.
                    m_dict[value] = Tuple.Create(m_start, index);
                }
                m_array[(m_start + index) % m_array.Length] = value;
            }
        }

        public void Add(T item)
        {
            Enqueue(item);
        }

        /// <summary>
        /// Only index 0 is accepted, and the item is appended at the tail; in the inverted subclass
        /// index 0 is the newest position, so there the item does end up at index 0.
        /// </summary>
        public void Insert(int index, T item)
        {
            if (index != 0)
            {
                throw new InvalidOperationException();
            }

            Enqueue(item);
        }

        public void RemoveAt(int index)
        {
            // Removal from arbitrary positions throws; items leave only from the head, through
            // Dequeue or Clear.
            throw new InvalidOperationException();
        }

        public void Clear()
        {
            // Dequeues one item at a time so each value's dictionary entry is removed as well.
            while (Count > 0)
            {
                Dequeue();
            }
        }

        public bool Contains(T item)
        {
            if (!m_supportsIndexOf)
            {
                throw new InvalidOperationException();
            }

            return m_dict.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Goes through the virtual indexer, so the inverted subclass copies newest first;
            // array needs room for Count items from arrayIndex.
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], i + arrayIndex);
            }
        }

        public bool Remove(T item)
        {
            throw new InvalidOperationException();
        }

        public int Count
        {
            get { return m_len; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Reads by index through the virtual indexer, using the live state at each step.
            for (int i = 0; i < m_len; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Print()
        {
            foreach (T item in this)
            {
            }
        }

        public void PrintIndex()
        {
            foreach (T item in this)
            {
            }
        }
    }

    /// <summary>
    /// Keeps the base storage and dequeue order, where the oldest item leaves first, but reverses
    /// the indices: index 0 is the newest item and Count - 1 the oldest.
    /// </summary>
    public class IndexedQueueInv<T> : IndexedQueue<T>
    {
        public IndexedQueueInv(int initialBufferSize, bool supportsIndexOf) : base(initialBufferSize, supportsIndexOf)
        {
        }

        public override T Peek()
        {
            if (m_len == 0)
            {
                throw new InvalidOperationException();
            }

            // Index Count - 1 of the base order, which is the most recently enqueued item.
            return this[Count - 1];
        }

        public override int IndexOf(T item)
        {
            // A missing item gives base -1, which is passed on as -1.
            var index = base.IndexOf(item);
            // Example: with 5 items, a base index of 1 becomes 5 - 1 - 1 = 3.
            return index < 0 ? -1 : Count - 1 - index;
        }

        /// <summary>
        /// Every index access goes through this mapping, including the base class's enumeration,
        /// CopyTo and FindFirstIndex.
        /// </summary>
        public override T this[int index]
        {
            get { return base[Count - 1 - index]; }
            set { base[Count - 1 - index] = value; }
        }
    }

    public class SyncIndexedQueue<T> : IList<T>, IEnumerable
    {
        private readonly IndexedQueue<T> m_innerList;
        protected IndexedQueue<T> InnerList => m_innerList;

        private readonly object m_syncObject = new object();

        public SyncIndexedQueue(bool inverted, int initialBufferSize)
        {
            // The inner queue is always built with IndexOf support, so Contains and IndexOf are
            // available.
            m_innerList = inverted ? new IndexedQueueInv<T>(initialBufferSize, true) : new IndexedQueue<T>(initialBufferSize, true);
        }

        public event EventHandler BeginUpdate;

        private void OnBeginUpdate()
        {
            BeginUpdate?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler EndUpdate;

        private void OnEndUpdate()
        {
            EndUpdate?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate are raised outside the lock, while AfterAddRange runs inside
        /// it, after all items are added.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            OnBeginUpdate();

            using (m_syncObject.Lock())
            {
                foreach (var item in items)
                {
                    m_innerList.Add(item);
                }

                AfterAddRange();
            }

            OnEndUpdate();
        }

        public T Peek()
        {
            using (m_syncObject.Lock())
            {
                return m_innerList.Peek();
            }
        }

        /// <summary>
        /// Hook for subclasses, called while the lock is still held.
        /// </summary>
        protected virtual void AfterAddRange()
        {
        }

        public int IndexOf(T item)
        {
            using (m_syncObject.Lock())
            {
                return m_innerList.IndexOf(item);
            }
        }

        public void Clear()
        {
            OnBeginUpdate();

            using (m_syncObject.Lock())
            {
                m_innerList.Clear();
            }

            OnEndUpdate();
        }

        public bool Contains(T item)
        {
            using (m_syncObject.Lock())
            {
                return m_innerList.Contains(item);
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            using (m_syncObject.Lock())
            {
                m_innerList.CopyTo(array, arrayIndex);
            }
        }

        public int FindFirstIndex(Predicate<T> predicate)
        {
            using (m_syncObject.Lock())
            {
                return m_innerList.FindFirstIndex(predicate);
            }
        }

        public int Count
        {
            get
            {
                using (m_syncObject.Lock())
                {
                    return m_innerList.Count;
                }
            }
        }

        public T this[int index]
        {
            get
            {
                using (m_syncObject.Lock())
                {
                    return m_innerList[index];
                }
            }
            set
            {
                using (m_syncObject.Lock())
                {
                    m_innerList[index] = value;
                }
            }
        }

        public void Add(T item)
        {
            OnBeginUpdate();

            using (m_syncObject.Lock())
            {
                m_innerList.Add(item);
                AfterAdd();
            }

            OnEndUpdate();
        }

        /// <summary>
        /// Hook for subclasses, called while the lock is held, after Add or Insert.
        /// </summary>
        protected virtual void AfterAdd()
        {
        }

        public void Insert(int index, T item)
        {
            OnBeginUpdate();

            using (m_syncObject.Lock())
            {
                m_innerList.Insert(index, item);
                AfterAdd();
            }

            OnEndUpdate();
        }

        public void RemoveAt(int index)
        {
            OnBeginUpdate();

            using (m_syncObject.Lock())
            {
                m_innerList.RemoveAt(index);
            }

            OnEndUpdate();
        }

        public bool Remove(T item)
        {
            OnBeginUpdate();

            using (m_syncObject.Lock())
            {
                RemoveAt(IndexOf(item));
                return true;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            using (m_syncObject.Lock())
            {
                // Returns an enumerator over a snapshot array taken under the lock, so later
                // changes do not affect an iteration already in progress.
                return ((IEnumerable<T>)m_innerList.ToArray()).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public object SyncObject
        {
            // Exposes the lock object so callers can take the same lock across several calls.
            get { return m_syncObject; }
        }
    }

    /// <summary>
    /// Takes no lock. Only AddRange applies the filter and updates LastUpdate; Add, Insert and the
    /// indexer write straight to the inner queue.
    /// </summary>
    public class FilteredIndexedQueue<T> : IList<T>, IEnumerable
    {
        /// <summary>
        /// Set to the current time only by AddRange, and only when at least one item passed the
        /// filter.
        /// </summary>
        public GALVETIX.Time.DateTimeEx LastUpdate { get; private set; }

        private readonly IndexedQueue<T> m_innerList;

        private readonly int m_maxSize;

        private readonly Func<T, GALVETIX.Time.DateTimeEx> m_getTime;

        private readonly Predicate<T> m_passFilter;

        private TimeSpan m_expiration;

        public FilteredIndexedQueue(bool inverted, int initialBufferSize, int maxSize,
            Func<T, GALVETIX.Time.DateTimeEx> getTime, TimeSpan expiration, Predicate<T> passFilter)
        {
            m_maxSize = maxSize;

            m_getTime = getTime;
            m_passFilter = passFilter;
            m_expiration = expiration;

            m_innerList = inverted ? new IndexedQueueInv<T>(initialBufferSize, true) : new IndexedQueue<T>(initialBufferSize, true);
        }

        public event EventHandler BeginUpdate;

        public virtual void OnBeginUpdate()
        {
            BeginUpdate?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler EndUpdate;

        public virtual void OnEndUpdate()
        {
            EndUpdate?.Invoke(this, EventArgs.Empty);
        }

        public void AddRange(IEnumerable<T> items)
        {
            OnBeginUpdate();

            bool increased = false;

            foreach (var item in items)
            {
                if (m_passFilter(item))
                {
                    m_innerList.Add(item);

                    increased = true;
                }
            }

            // EndUpdate is raised before LastUpdate changes, so handlers still see the previous
            // value.
            OnEndUpdate();

            if (increased)
            {
                LastUpdate = GALVETIX.Time.DateTimeEx.Now;
            }
        }

        /// <summary>
        /// nowTicks must be in UTC ticks, because it is compared with each item's
        /// UtcDateTime.Ticks. Items are dequeued while the count exceeds m_maxSize or the item
        /// returned by Peek is at least m_expiration old. Example: with a 60 s expiration, an item
        /// 61 s old is removed, and one 59 s old stops the loop.
        /// </summary>
        public void TryRemoveExpired(long nowTicks)
        {
            OnBeginUpdate();

            var expirationTicks = m_expiration.Ticks;

            while (m_innerList.Count > m_maxSize || m_innerList.Count > 0 && nowTicks - m_getTime(m_innerList.Peek()).UtcDateTime.Ticks >= expirationTicks)
            {
                m_innerList.Dequeue();
            }

            OnEndUpdate();
        }

        public int FindFirstIndex(Predicate<T> predicate) =>
            m_innerList.FindFirstIndex(predicate);

        public IEnumerator<T> GetEnumerator() =>
            m_innerList.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() =>
            GetEnumerator();


        public void Add(T item)
        {
            m_innerList.Add(item);
        }

        public void Clear()
        {
            m_innerList.Clear();
        }

        public bool Contains(T item)
        {
            return m_innerList.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            m_innerList.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            // Forwards to the inner queue, whose Remove throws.
            return m_innerList.Remove(item);
        }

        public int Count
        {
            get { return m_innerList.Count; }
        }

        public bool IsReadOnly
        {
            get { return m_innerList.IsReadOnly; }
        }

        public int IndexOf(T item)
        {
            return m_innerList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            m_innerList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_innerList.RemoveAt(index);
        }

        public T this[int index]
        {
            get { return m_innerList[index]; }
            set { m_innerList[index] = value; }
        }
    }
}
