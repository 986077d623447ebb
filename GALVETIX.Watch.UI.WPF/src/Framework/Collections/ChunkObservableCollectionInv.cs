/*
 * Keeps a newest-first list on a DevExpress ChunkList by inserting every added item at index 0.
 * Before an add, it trims items from the end whose age, read through the supplied time function,
 * exceeds Expiration. AddRange and RemoveRange are wrapped in Before and After events so
 * subscribers can suspend and resume work around a batch; a single Add raises neither event.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpf.ChunkList;
using GALVETIX.Time;
namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
  
    public class ChunkObservableCollectionInv<T> : ChunkList<T>
    {
        private readonly Func<T, DateTimeEx> m_getTime;

        public bool EnableExpiration { get; set; } = true;
        public ChunkObservableCollectionInv(Func<T, DateTimeEx> getTime, int capacity, TimeSpan expiration):base(capacity, true)
        {
            m_getTime = getTime;
            Expiration = expiration;
        }

        public TimeSpan? Expiration { get;  set; }
        public event EventHandler Before;

        private void OnBefore()
        {
            Before?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler After;

        private void OnAfter()
        {
            After?.Invoke(this, EventArgs.Empty);
        }

        public void Add(T item)
        {

            TryRemoveExpired();
            Insert(0, item);
        }
    
    

        public void AddRange(IEnumerable<T> items)
        {
            OnBefore();
            TryRemoveExpired();
            foreach (var item in items)
            {
                // Inserting each item at 0 reverses the input order, so the last element of items
                // ends up first.
                Insert(0, item);
            }
            OnAfter();
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            OnBefore();
            foreach (var item in items)
            {
                Remove(item);
            }
            OnAfter();
        }
        private void TryRemoveExpired()
        {
            if (!EnableExpiration)
                return;
            if (!Expiration.HasValue)
                return;
            // Trimming starts at the tail, the oldest end, and stops at the first item still
            // within Expiration, so it relies on items having been inserted in time order. For
            // example, with a 5 minute expiration, a 7 minute old tail item is removed and a 3
            // minute old one ends the loop. An item exactly Expiration old is kept.
            while (Count > 0)
            {
                int index = Count -1;
                if (DateTimeEx.Now - m_getTime(this[index]) <= Expiration.Value)
                    break;
                RemoveAt(index);
            }
        }
    }
    
}
