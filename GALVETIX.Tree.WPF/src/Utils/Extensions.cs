/*
 * Small shared helpers: a no-op way to discard an unawaited task, a completed task with a null
 * result, a sequence pairing each item with the next, and a way to drain a blocking collection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALVETIX.Tree.WPF.Utils
{
    public static class Extensions
    {
        public static void NoWarning(this Task task)
        {
            // Suppresses warning CS4014 on unawaited asynchronous calls
        }

        public static Task<object> FinisedTask
        {
            get
            {
                return Task.FromResult<object>(null);
            }
        }

        public static IEnumerable<Tuple<T, T>> Pairwise<T>(this IEnumerable<T> source)
        {
            // Starts at default(T) so a one-item or empty source leaves nothing to pair.
            T previous = default(T);

            using (var it = source.GetEnumerator())
            {
                if (it.MoveNext())
                    previous = it.Current;

                while (it.MoveNext())
                    yield return Tuple.Create(previous, previous = it.Current);
            }
        }

        public static void Clear<T>(this BlockingCollection<T> blockingCollection)
        {
            if (blockingCollection == null)
                throw new ArgumentNullException(nameof(blockingCollection));

            // Removes items one at a time with TryTake and discards them until Count reaches 0.
            while (blockingCollection.Count > 0)
                blockingCollection.TryTake(out _);
        }
    }
}
