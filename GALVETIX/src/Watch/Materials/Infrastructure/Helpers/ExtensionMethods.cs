/*
 * Keeps the items of one sequence whose key is not among the keys of another sequence, which may
 * have a different element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public static class ExtensionMethods
    {
        public static IEnumerable<TA> Except<TA, TB, TK>(this IEnumerable<TA> a, IEnumerable<TB> b, 
            Func<TA, TK> selectKeyA, Func<TB, TK> selectKeyB, IEqualityComparer<TK> comparer = null)
        {
            // Deferred; b is projected and searched again for each item of a. Unlike
            // Enumerable.Except, duplicates and the order of a are kept, and a null comparer means
            // default equality.
            return a.Where(aItem => !b.Select(selectKeyB).Contains(selectKeyA(aItem), comparer));
        }
    }
}
