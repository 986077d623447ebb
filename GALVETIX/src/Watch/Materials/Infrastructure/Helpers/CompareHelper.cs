/*
 * Builds an IEqualityComparer<T> from two delegates, for hashed collections and LINQ operators
 * that take a comparer; both delegates are checked for null at creation, so the private comparer
 * only forwards each call to them.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public static class CompareHelper
    {
        private class Comparer<T> : IEqualityComparer<T>
        {
            private readonly Func<T, int> _getHashCode;
            private readonly Func<T, T, bool> _equals;

            public Comparer(Func<T, int> getHashCode, Func<T, T, bool> equals) 
            {
                _getHashCode = getHashCode;
                _equals = equals;
            }

            public bool Equals(T x, T y)
            {
                return _equals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return _getHashCode(obj);
            }
        }

        /// <summary>
        /// getHashCode must return equal values for any two items that equals treats as equal, or
        /// hashed lookups will miss matches.
        /// </summary>
        public static IEqualityComparer<T> Create<T>(Func<T, int> getHashCode, Func<T, T, bool> equals)
        {
            if(getHashCode == null)
                throw new ArgumentNullException(nameof(getHashCode));

            if(equals == null)
                throw new ArgumentNullException(nameof(equals));

            return new Comparer<T>(getHashCode, equals);
        }
    }
}
