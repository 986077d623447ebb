/*
 * Keeps a time-ordered window of items for WPF binding, exposed newest-first and trimmed from the
 * oldest end once items age past a set expiration. Items are queued in arrival order, and each
 * gets a running id equal to its queue position plus the number of items already dropped. Two
 * dictionaries map item to id and id to item, so indexing, lookup and enumeration turn a
 * newest-first index into an id without moving anything. A dispatcher timer prunes expired items
 * from the front of the queue, but only when no AddRange has run for a while, and Clear reuses the
 * same pruning with a zero age. Bulk changes are bracketed by the BeginUpdate and EndUpdate
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
    public class LiveCollectionBU<T> : IList<T>, IList, IBindingList, IDisposable
    {
        /// <summary>
        /// Timer period in seconds; a tick also waits for twice this span without an AddRange
        /// before it prunes.
        /// </summary>
        public const int C_EXPIRE_TIME_SEC = 2;

        private readonly object m_syncRoot = new object();
        /// <summary>
        /// Count of items dequeued so far; adding it to a queue position gives an item's id, which
        /// stays fixed while older items leave.
        /// </summary>
        private int m_removedCount;
        private Queue<T> m_innerList = new Queue<T>();
        /// <summary>
        /// Item-to-id map filled with Dictionary.Add, so adding an item equal to one already held
        /// throws ArgumentException.
        /// </summary>
        private Dictionary<T, int> m_cache = new Dictionary<T, int>();
        private Dictionary<int, T> m_cacheInv = new Dictionary<int, T>();
        private Func<T, DateTimeEx> m_getTime;
        private DateTimeEx m_lastUpdate = DateTimeEx.MinValue;
        private readonly TimeSpan m_expiration;
        private DispatcherTimer m_timer;
        private readonly Predicate<T> m_passFilter;
        private bool m_disposed;

        public LiveCollectionBU(Func<T, DateTimeEx> getTime, TimeSpan expiration, Predicate<T> passFilter = null)
        {
            // A null time selector throws here, since pruning reads it for each head item.
            m_getTime = getTime ?? throw new InvalidOperationException();
            m_expiration = expiration;
            m_passFilter = passFilter;
            // DispatcherTimer binds to the current thread's dispatcher, so Tick and the pruning it
            // starts run on the constructing thread; the class itself takes no locks.
            m_timer = new DispatcherTimer(DispatcherPriority.Background)
            {
                Interval = TimeSpan.FromSeconds(C_EXPIRE_TIME_SEC)
            };
            m_timer.Tick += Timer_Tick;
            m_timer.Start();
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

        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Adds each item that passes the filter, or every item when no filter was given, with
        /// BeginUpdate raised before and EndUpdate after. It then stamps m_lastUpdate, which holds
        /// off timer pruning; plain Add does not.
        /// </summary>
        public void AddRange(IList<T> items)
        {
            OnBeginUpdate();
            foreach (var item in items)
            {
                if (m_passFilter == null)
                {
                    Add(item);
                }
                else
                {
                    if (m_passFilter(item))
                    {
                        Add(item);
                    }
                }
            }
            OnEndUpdate();
            m_lastUpdate = DateTimeEx.Now;
        }

        public void Clear()
        {
            // A zero age removes every head item whose timestamp is not later than now, so items
            // stamped in the future stay.
            TryRemoveExpired(TimeSpan.Zero);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // With the 2-second constant, pruning waits until more than 4 seconds have passed
            // since the last AddRange, so while batches keep arriving within 4 seconds nothing is
            // pruned.
            if (DateTimeEx.Now - m_lastUpdate > TimeSpan.FromSeconds(C_EXPIRE_TIME_SEC * 2))
            {
                TryRemoveExpired(m_expiration);
            }
            
        }

        private void TryRemoveExpired(TimeSpan expiration)
        {
            OnBeginUpdate();
            var now = DateTimeEx.Now.UtcDateTime.Ticks;
            var exp = expiration.Ticks;
            // Only the head is checked, so pruning relies on items being queued in non-decreasing
            // time order; it stops at the first item younger than the expiration even if later
            // items are older.
            while (m_innerList.Count > 0 && now - m_getTime(m_innerList.Peek()).UtcDateTime.Ticks >= exp)
            {
                // Bumping the removed count keeps the ids of the remaining items valid without
                // renumbering them.
                m_removedCount++;
                var item = m_innerList.Dequeue();
                var id = m_cache[item];
                m_cache.Remove(item);
                m_cacheInv.Remove(id);
            }
            OnEndUpdate();
        }

        public T this[int index]
        {
            // Index 0 is the newest item. Example: A, B, C are added (ids 0, 1, 2), then A
            // expires, so Count is 2 and the removed count is 1; index 1 maps to id 2-1-1+1 = 1,
            // which is B. The setter always throws.
            get => m_cacheInv[Count - 1 - index + m_removedCount];
            set => throw new InvalidOperationException();
        }

        public void Add(T item)
        {
            m_innerList.Enqueue(item);
            // The id is the item's place in arrival order over the collection's lifetime; the
            // fourth item ever added gets id 3 however many have expired.
            var id = m_innerList.Count - 1 + m_removedCount;
            m_cache.Add(item, id);
            m_cacheInv.Add(id, item);
        }

        int IList.Add(object value)
        {
            Add((T)value);
            return m_innerList.Count - 1;
        }

        public int IndexOf(T item)
        {
            if (!m_cache.TryGetValue(item, out var id))
            {
                return -1;
            }
            // Turns an id back into a newest-first index; for B in the example above, 2-1-(1-1) =
            // 1, matching the indexer.
            return m_innerList.Count - 1 - (id - m_removedCount);
        }

        private IEnumerable<T> GetEnumerable()
        {
            if (m_innerList.Count < 1)
            {
                yield break;
            }
            // Walks ids from the newest down to the oldest still held, giving the same
            // newest-first order as the indexer.
            for (int i = m_innerList.Count - 1 + m_removedCount; i >= m_removedCount; i--)
            {
                yield return m_cacheInv[i];
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copies in indexer order, newest first, into the array starting at the given offset.
            for (int i = 0; i < m_innerList.Count; i++)
            {
                array.SetValue(this[i], i + index);
            }
        }

        public void Insert(int index, T item)
        {
            // The index is ignored; the item is appended like Add and so shows up at index 0.
            Add(item);
        }

        public void RemoveAt(int index)
        {
            // Items leave only through expiry or Clear; removing a single item throws, and Remove
            // reaches this path too.
            throw new InvalidOperationException();
        }

        public bool Remove(T item)
        {
            RemoveAt(IndexOf(item));
            return true;
        }

        public bool Contains(T item)
        {
            return IndexOf(item) != -1;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            ((ICollection)this).CopyTo(array, arrayIndex);
        }

        public int Count => m_innerList.Count;

        bool IList.IsReadOnly => false;

        bool ICollection<T>.IsReadOnly => false;

        public IEnumerator<T> GetEnumerator()
        {
            return GetEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerable().GetEnumerator();
        }

        bool IList.Contains(object value)
        {
            return Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf((T)value);
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        void IList.Remove(object value)
        {
            Remove((T)value);
        }

        object IList.this[int index]
        {
            get => this[index];
            set => this[index] = (T) value;
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        object IBindingList.AddNew()
        {
            throw new NotSupportedException();
        }

        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowNew => false;
        bool IBindingList.AllowRemove => true;

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        bool IBindingList.IsSorted => false;

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

        ListSortDirection IBindingList.SortDirection => throw new NotSupportedException();

        PropertyDescriptor IBindingList.SortProperty => throw new NotSupportedException();

        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => false;

        bool IList.IsFixedSize => false;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => m_syncRoot;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    // Unhooking and stopping the timer ends the periodic pruning before the queue
                    // and both maps are emptied.
                    m_timer.Tick -= Timer_Tick;
                    m_timer.Stop();
                    m_innerList.Clear();
                    m_cache.Clear();
                    m_cacheInv.Clear();
                }
                m_disposed = true;
            }
        }
    }
}
