/*
 * Presents items as a newest-first IBindingList backed by a FIFO queue, so the oldest items can be
 * expired cheaply from the head. Each added item gets an increasing sequence number stored in two
 * dictionaries, one keyed by item and one keyed by number. m_removedCount counts expired items, so
 * sequence s shows at index Count-1-(s-m_removedCount). A DispatcherTimer expires items older than
 * Expiration every two seconds and raises one ItemDeleted per item. TryRemoveExpiredBunch does the
 * same removal with a single Reset. Setting by index and RemoveAt throw.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
    /// <summary>
    /// Represents a dynamic data collection that provides notifications when items get
    /// added, removed, or when the whole list is refreshed.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LiveCollectionIU<T> : IList<T>, IBindingList where T : class
    {
        public bool EnableExpiration { get; set; } = true;
        

        public LiveCollectionIU(Func<T, DateTimeEx> getTime, TimeSpan expiration)
        {
            // A null time function throws at construction.
            m_getTime = getTime ?? throw new InvalidOperationException();
            Expiration = expiration;
            // DispatcherTimer attaches to the dispatcher of the constructing thread, so ticks and
            // their ListChanged events run on that thread.
            m_timer = new DispatcherTimer(DispatcherPriority.Background)
            {
                
                Interval = new TimeSpan(0,0,2)
            };
            m_timer.Tick += Timer_Tick;
          
            m_timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            TryRemoveExpiredIndividual();
        }

        public TimeSpan Expiration { get; set; }
        public event ListChangedEventHandler ListChanged;
        void RaiseListChanged(ListChangedEventArgs args)
        {
            if (ListChanged == null)
                return;
            ListChanged(this, args);
        }
        public int IndexOf(T item)
        {
            int cachedIndex;
            if (item == null || !m_cache.TryGetValue(item, out cachedIndex))
                return -1;

            // Example: after 2 removals, with sequences 2, 3 and 4 queued (Count 3), sequence 4
            // maps to 3-1-(4-2)=0 and sequence 2 maps to index 2.
            return m_innerList.Count - 1 -(cachedIndex - m_removedCount);
        }
        public void AddRange(IList<T> items)
        {
            m_timer.Tick -= Timer_Tick;
            foreach (var item in items)
            {
               
                Add(item);
            }
            m_timer.Tick += Timer_Tick;
        }
        public void Add(T item)
        {
          
            m_innerList.Enqueue(item);
            // The sequence equals the number of items ever added minus one; with 5 removed and 3
            // queued, the new item gets 7. Items must be distinct because both dictionaries are
            // keyed on them.
            int index = m_innerList.Count - 1 + m_removedCount;
           
            m_cache.Add(item, index);
            m_cacheInv.Add(index, item);

            // Index 0 is reported because the newest item is shown first.
            RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, 0));
         
        }

        public void Insert(int index, T item)
        {
            // The requested index is ignored; the item always appears at the front.
            Add(item);
        }

       
        private int m_removedCount;
        private readonly Func<T, DateTimeEx> m_getTime;
        private DispatcherTimer m_timer;

       
       
        public void TryRemoveExpiredBunch()
        {
           
            if (!EnableExpiration)
                return;
            bool isRemoved = false;
            DateTimeEx now = DateTimeEx.Now;
            // Stops at the first unexpired head item, so it relies on items arriving in time
            // order. An item exactly Expiration old is removed.
            while (m_innerList.Count > 0 && now - m_getTime(m_innerList.Peek()) >= Expiration)
            {
                m_removedCount++;
                var item = m_innerList.Dequeue();
                var index = m_cache[item];
                m_cache.Remove(item);
                m_cacheInv.Remove(index);
                isRemoved = true;
            }

            if (isRemoved)
            {
                RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            }
        }
        

        public void TryRemoveExpiredIndividual()
        {
           
            if (!EnableExpiration)
                return;

            DateTimeEx now = DateTimeEx.Now;
            // m_removedCount is raised for every dequeued item so the index mapping stays right
            // for the remaining items.
            while (m_innerList.Count > 0 && now - m_getTime(m_innerList.Peek()) >= Expiration)
            {
                m_removedCount++;
                var item = m_innerList.Dequeue();
                var index = m_cache[item];
                m_cache.Remove(item);
                m_cacheInv.Remove(index);
                // Before the dequeue, the oldest item sat at the last index, which equals the new
                // Count. Example: 4 items, the oldest at index 3, then Count 3 and ItemDeleted at
                // 3.
                RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, m_innerList.Count));
            }

        }

        public void RemoveAt(int index)
        {
            throw new InvalidOperationException();
        
        }

        public T this[int index]
        {
            get
            {
                // Reverses the index into a sequence number; with Count 3 and 2 removed, index 0
                // gives sequence 4.
                return m_cacheInv[Count - 1 - index + m_removedCount];
            }
            set { throw new InvalidOperationException(); }
        }

        private readonly object m_syncRoot = new object();

        private Queue<T> m_innerList = new Queue<T>();

        private Dictionary<T, int> m_cache = new Dictionary<T, int>();
        private Dictionary<int, T> m_cacheInv = new Dictionary<int, T>();



        public void Clear()
        {
           
        }


        private IEnumerable<T> GetEnumerable()
        {
            if (m_innerList.Count < 1)
                yield break;
            // Walks sequence numbers from newest down to oldest, matching the indexer's order.
            for (int index = m_innerList.Count - 1 + m_removedCount; index >= m_removedCount; index--)
            {
                yield return m_cacheInv[index];
            }
            
        }

        public bool Remove(T item)
        {

            // RemoveAt always throws InvalidOperationException, so Remove does too.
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

        public int Count
        {
            get { return m_innerList.Count; }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return GetEnumerable().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerable().GetEnumerator();
         
        }


        int IList.Add(object value)
        {
            Add((T)value);
            return m_innerList.Count - 1;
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
            Remove((T) value);
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (T)value;
            }
        }
        void ICollection.CopyTo(Array array, int index)
        {
            // Copies in the displayed newest-first order through the indexer.
            for (int i = 0; i < m_innerList.Count; i++)
                array.SetValue(this[i], (i + index));
        }


        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        object IBindingList.AddNew()
        {
            throw new NotSupportedException();
        }

        bool IBindingList.AllowEdit
        {
            get { return true; }
        }

        bool IBindingList.AllowNew
        {
            get { return false; }
        }

        bool IBindingList.AllowRemove
        {
            get { return true; }
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        bool IBindingList.IsSorted
        {
            get { return false; }
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { throw new NotSupportedException(); }
        }

        bool IBindingList.SupportsChangeNotification
        {
            // Tells binding consumers to listen to ListChanged for updates.
            get { return true; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return false; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return m_syncRoot; }
        }
    }
}
