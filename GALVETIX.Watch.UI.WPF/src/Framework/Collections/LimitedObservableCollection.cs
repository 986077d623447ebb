/*
 * An ObservableCollection capped at LimitCount items that also drives its default WPF collection
 * view for navigation and filtering. When an insert exceeds the cap, an item is evicted from the
 * opposite end: inserting at the front drops the last item, and inserting anywhere else drops the
 * first. Navigation methods move the view's current item, and a CurrentChanged handler copies it
 * into CurrentSelectedItem with a change notification. Filtering either sets one predicate
 * directly or applies the combined predicates held in a CollectionViewGroupFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
    public class LimitedObservableCollection<T> : ObservableCollection<T> where T : class
    {
        protected ICollectionView m_dataView;
        private CollectionViewGroupFilter m_filter;

        private int m_limitCount;
        private T m_currentSelecteItem;
        public int LimitCount
        {
            get
            {
                return m_limitCount;
            }

            set
            {
                m_limitCount = value;
            }
        }

        public T CurrentSelectedItem
        {
            get { return m_currentSelecteItem; }
            private set
            {
                m_currentSelecteItem = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CurrentSelectedItem"));
            }
        }

        public LimitedObservableCollection(int limitCount)
        {
            m_limitCount = limitCount;
            // GetDefaultView returns the view WPF shares for this collection, so bound controls
            // see the same current item and filter as these methods.
            m_dataView = CollectionViewSource.GetDefaultView(this);
            m_dataView.CurrentChanged += OnCurrentChanged;
            m_filter = new CollectionViewGroupFilter();
        }

        protected override void InsertItem(int index, T item)
        {
            // An index past the end is clamped so the item is appended.
            if (index > Count) index = Count;
            base.InsertItem(index, item);
            // A limit of 0 means unlimited. Example with limit 3 and items [a,b,c]: inserting x at
            // 0 gives [x,a,b,c], then index 3 is removed, leaving [x,a,b].
            if (m_limitCount != 0)
            {
                if (this.Count > m_limitCount)
                {
                    int removedIndex;
                    if (index == 0)
                    {
                        removedIndex = this.Count - 1;
                    }
                    else removedIndex = 0;
                    this.RemoveItem(removedIndex);
                }
            }
            
        }

        public bool CanSelectFirstItem()
        {
            // CurrentPosition is zero-based and -1 before the first item, so this is true only
            // when the current item is past the first.
            return m_dataView.CurrentPosition > 0;
        }

        public void SelectFirstItem()
        {
            m_dataView.MoveCurrentToFirst();
        }


        public bool CanSelectLastItem()
        {
            // Counts the filtered view by enumerating it on every call.
            return m_dataView.CurrentPosition < m_dataView.Cast<object>().Count() - 1;
        }

        public void SelectLastItem()
        {
            m_dataView.MoveCurrentToLast();
        }

        public bool CanSelectNextItem()
        {
            return CanSelectLastItem();
        }

        public void SelectNextItem()
        {
            m_dataView.MoveCurrentToNext();
        }

        public bool CanSelectPreviousItem()
        {
            return CanSelectFirstItem();
        }

        public void SelectPreviousItem()
        {
            m_dataView.MoveCurrentToPrevious();
        }

        public void SetFilter(Predicate<object> predicate)
        {
            m_dataView.Filter = predicate;
        }

        /// <summary>
        /// Counts the unfiltered source, which is this collection, by enumeration.
        /// </summary>
        public int InitialCount
        {
            get
            {
                int counter = 0;
                foreach (var item in m_dataView.SourceCollection)
                    counter++;

                return counter;
            }
        }

        public int FilteredCount
        {
            get
            {
                int counter = 0;
                foreach (var item in m_dataView)
                    counter++;

                return counter;
            }
        }

        public int CurrentPosition
        {
            get
            {
                // Converts to one-based; 0 means there is no current item.
                return m_dataView.CurrentPosition + 1;
            }
        }

        public void AddPredicate(Predicate<object> filter)
        {
            m_filter.AddPredicate(filter);
        }

        public void RemovePredicate(Predicate<object> filter)
        {
            m_filter.RemovePredicate(filter);
        }

        public void ApplyFilter()
        {
            // Assigning the filter makes the view re-evaluate its items; AddPredicate and
            // RemovePredicate alone only change the combined predicate.
            m_dataView.Filter = m_filter.Filter;
        }

        public void RemoveFilter()
        {
            m_dataView.Filter = null;
        }

        public IEnumerable<T> FilteredItems
        {
            get
            {
                foreach (var item in m_dataView)
                {
                    var res = item as T;
                    if (res != null) yield return res;
                }
            }
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            var item = m_dataView.CurrentItem as T;
            // A null current item, such as before the first or after the last, leaves
            // CurrentSelectedItem at its previous value.
            if (item != null)
            {
                CurrentSelectedItem = item;
            }
            
        }
    }
}
