/*
 * Sorts an ObservableCollection in place through Move calls, so bound views get move notifications
 * instead of a reset. The sorted order is computed first. Then each position i is filled by
 * finding the matching item at or after i and moving it there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace GALVETIX.Watch.UI.WPF.Framework.Collections {
    public static class Extensions {

        public static void Sort<T>(this ObservableCollection<T> collection) where T : IComparable {
            List<T> sorted = collection.OrderBy(x => x).ToList();
            for (int i = 0; i < sorted.Count; i++)
                collection.Move(IndexFrom(collection, sorted[i], i), i);
        }

        public static void Sort<T>(this ObservableCollection<T> collection, IComparer<T> comparer) {

            List<T> sorted = collection.OrderBy(x => x, comparer).ToList();
            for (int i = 0; i < sorted.Count; i++)
                collection.Move(IndexFrom(collection, sorted[i], i), i);
        }

        /// <summary>
        /// Searching from start skips positions already settled, so equal duplicates are taken in
        /// order; returns -1 when nothing matches.
        /// </summary>
        private static int IndexFrom<T>(ObservableCollection<T> collection, T item, int start) {
            EqualityComparer<T> eq = EqualityComparer<T>.Default;
            for (int j = start; j < collection.Count; j++)
                if (eq.Equals(collection[j], item))
                    return j;
            return -1;
        }

    }
}
