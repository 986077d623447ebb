/*
 * Extends ObservableCollection with bulk add and remove operations that silence per-item
 * CollectionChanged events and raise a single Reset afterwards. Every notification passes through
 * the overridden OnCollectionChanged, which drops events while m_suppressOnCollectionChanged is
 * set. The bulk methods set that flag, do their work, clear it and then raise Reset. m_isBusy
 * makes AddRange and both RemoveRange overloads refuse to start while one of them is running. The
 * Edit property offers the same suppress-then-Reset pattern as a using scope.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
    public class AddRangeObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// after collection size > 0 bind ElapsedSecondsConverter to element rendering in collection => ui thread failed.
        /// why?
        /// see at https://msdn.microsoft.com/en-us/library/ms668604(v=vs.110).aspx
        /// [Excluding scenarios where the collection passed in from the constructor is null, 
        /// the property handling of objects collection can only track changes that replace the entire ItemsSource object.]
        /// </summary>
        private bool m_suppressOnCollectionChanged = false;

        /// <summary>
        /// make sure user does not call another AddRange until one in-progress
        /// </summary>
        private bool m_isBusy = false;


        /// <summary>
        /// Adds without any CollectionChanged event and without a later Reset, so bound views only
        /// learn of the item at the next Reset. The base class still raises PropertyChanged for
        /// Count and the indexer.
        /// </summary>
        public void AddFast(T item)
        {
            m_suppressOnCollectionChanged = true;
            try
            {
                Add(item);
            }
            finally
            {
                m_suppressOnCollectionChanged = false;
            }
        }

        /// <summary>
        /// Works like AddFast but at a position. Insert throws ArgumentOutOfRangeException for an
        /// index below zero or above Count, and the finally still clears the flag.
        /// </summary>
        public void InsertFast(Int32 index, T item)
        {
            m_suppressOnCollectionChanged = true;
            try
            {
                Insert(index, item);
            }
            finally
            {
                m_suppressOnCollectionChanged = false;
            }
        }

        /// <summary>
        /// A null items argument throws ArgumentNullException after the busy flag is released. An
        /// empty sequence adds nothing and raises no Reset.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> items)
        {
            if (m_isBusy)
                throw new InvalidOperationException();

            m_isBusy = true;

            if (items == null)
            {
                m_isBusy = false;
                throw new ArgumentNullException("items");
            }
               

            var hasItems = false;

            try
            {
                m_suppressOnCollectionChanged = true;
                foreach (var item in items)
                {
                    Add(item);
                    if (!hasItems)
                    {
                        hasItems = true;
                    }
                }
            }
            finally
            {
                m_suppressOnCollectionChanged = false;
                if (hasItems)
                {
                    // The Reset is raised from finally, so a failure partway through enumeration
                    // still reports the items already added.
                    Refresh();
                }
            }

            m_isBusy = false;
        }

        private void Refresh()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerable<T> RemoveRange(Predicate<T> predicate)
        {
            // An empty collection returns at once, before the busy check.
            if (!Items.Any())
                return Enumerable.Empty<T>();

            if (m_isBusy)
                throw new InvalidOperationException();

            m_isBusy = true;

            var forRemove = new List<T>();

            var hasItems = false;
            try
            {
                m_suppressOnCollectionChanged = true;
                // Walks backwards so RemoveAt does not shift indices still to be visited, and the
                // result comes out in reverse order: [a, b, c] with matches on a and c returns [c,
                // a]. Items is the inner list, so removal bypasses RemoveItem and raises nothing
                // per item.
                for (var i = Items.Count - 1; i >= 0; i--)
                {
                    if (predicate(Items[i]))
                    {
                        forRemove.Add(Items[i]);
                        Items.RemoveAt(i);
                    }
                    if (!hasItems)
                    {
                        hasItems = true;
                    }
                }
            }
            finally
            {
                m_suppressOnCollectionChanged = false;
                if (hasItems)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }

            m_isBusy = false;

            return forRemove;
        }

        /// <summary>
        /// Each entry removes only its first occurrence, working on the inner list. Reset is raised
        /// only if at least one entry was found.
        /// </summary>
        public void RemoveRange(List<T> forRemove)
        {
            if (!Items.Any())
                return;

            if (m_isBusy)
                throw new InvalidOperationException();

            m_isBusy = true;

            var hasItems = false;
            try
            {
                m_suppressOnCollectionChanged = true;
                foreach (var item in forRemove)
                    if (Items.Remove(item))
                        hasItems = true;
            }
            finally
            {
                m_suppressOnCollectionChanged = false;
                if (hasItems)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            m_isBusy = false;
        }

        /// <summary>
        /// Hides the base Clear with new. Calls made through an ObservableCollection&lt;T&gt; or
        /// Collection&lt;T&gt; reference still reach the base implementation.
        /// </summary>
        public new void Clear()
        {
            RemoveRange(_ => true);
        }

        /// <summary>
        /// Each read starts suppression immediately. Disposing the returned object, for example at
        /// the end of a using block, clears the flag and raises Reset.
        /// </summary>
        public IDisposable Edit
        {
            get { return new Wrapper(BeginEdit, EndEdit); }
        }

        private void BeginEdit()
        {
            m_suppressOnCollectionChanged = true;
        }

        private void EndEdit()
        {
            m_suppressOnCollectionChanged = false;
            Refresh();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!m_suppressOnCollectionChanged)
                base.OnCollectionChanged(e);
        }

        private class Wrapper : IDisposable
        {
            private Action m_end;

            public Wrapper(Action begin, Action end)
            {
                m_end = end;
                begin();
            }

            public void Dispose()
            {
                m_end();
            }
        }
    }
}
