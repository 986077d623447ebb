/*
 * Compares two sequences and reports each item as found only in the first, only in the second, or
 * in both. The core extension overload copies both inputs to lists and makes three passes with the
 * caller's predicate, which always receives the second-list item first and the first-list item
 * second. The other overloads wrap an equality comparer or bool-returning callbacks and forward to
 * the core, so all matching rules live in one place. Each pass compares every pair, so cost grows
 * with the product of the two lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public static class Helper
    {
        public static void MergeLists<T1, T2>(
            this IEnumerable<T1> first,
            IEnumerable<T2> second,
            Func<T2, T1, bool> compare,
            Action<T1> onOnlyInFirst = null,
            Action<T2> onOnlyInSecond = null,
            Action<T1, T2> onBoth = null
        )
        {
            // Missing callbacks become no-ops, so the three passes below can call them without
            // null checks.
            onOnlyInFirst = onOnlyInFirst ?? (x => { });
            onOnlyInSecond = onOnlyInSecond ?? (x => { });
            onBoth = onBoth ?? ((x1, x2) => { });

            // Copying to lists means each input sequence is enumerated only once, although every
            // pass scans it again.
            var firstList = first.ToList();
            var secondList = second.ToList();

            foreach (T1 item in firstList)
            {
                if (!secondList.Any(s => compare(s, item)))
                {
                    onOnlyInFirst(item);
                }
            }

            foreach (T2 item in secondList)
            {
                if (!firstList.Any(f => compare(item, f)))
                {
                    onOnlyInSecond(item);
                }
            }

            // Every matching pair gets its own call, so duplicates repeat it: first [1, 1] and
            // second [1] call onBoth twice, with (1, 1) each time.
            foreach (T1 item1 in firstList)
            {
                foreach (T2 item2 in secondList)
                {
                    if (compare(item2, item1))
                    {
                        onBoth(item1, item2);
                    }
                }
            }
        }

        public static void MergeLists<T>(
            IEnumerable<T> first,
            IEnumerable<T> second,
            IEqualityComparer<T> comparer = null,
            Action<T> onOnlyInFirst = null,
            Action<T> onOnlyInSecond = null,
            Action<T, T> onBoth = null
        )
        {
            // With no comparer given, items match by the type's default equality.
            comparer = comparer ?? EqualityComparer<T>.Default;
            Func<T, T, bool> compare = (x1, x2) => comparer.Equals(x1, x2);
            MergeLists(first, second, compare, onOnlyInFirst, onOnlyInSecond, onBoth);
        }

        public static void MergeLists<T>(
            IEnumerable<T> first,
            IEnumerable<T> second,
            IEqualityComparer<T> comparer = null,
            Action<T> onOnlyInFirst = null,
            Func<T, bool> onOnlyInSecond = null,
            Action<T, T> onBoth = null
        )
        {
            // Adapts the bool-returning callback to an Action by discarding its result; with that,
            // the call below binds to the comparer overload taking two Actions.
            Action<T> secondAction = t =>
            {
                onOnlyInSecond?.Invoke(t);
            };
            MergeLists(first, second, comparer, onOnlyInFirst, secondAction, onBoth);
        }

        public static void MergeLists<T>(
            IEnumerable<T> first,
            IEnumerable<T> second,
            IEqualityComparer<T> comparer = null,
            Func<T, bool> onOnlyInFirst = null,
            Action<T> onOnlyInSecond = null,
            Action<T, T> onBoth = null
        )
        {
            // Despite its name, this wraps onOnlyInFirst, discarding its bool result, and fills
            // the first-only slot of the call below.
            Action<T> secondAction = t =>
            {
                onOnlyInFirst?.Invoke(t);
            };
            MergeLists(first, second, comparer, secondAction, onOnlyInSecond, onBoth);
        }
    }
}
