using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.Model.Comparers
{
    /// <summary>
    /// Compares nodes by their data alone, with the given data comparer.
    /// </summary>
    public class NodeDataDefaultEqualityComparer<T> : IEqualityComparer<INode<T>>
    {
        private readonly Func<T, T, bool> m_equals;
        private readonly Func<T, int> m_hash;

        public NodeDataDefaultEqualityComparer(IEqualityComparer<T> comparer)
        {
            if (comparer == null) throw new ArgumentNullException(nameof(comparer));
            m_equals = comparer.Equals;
            m_hash = comparer.GetHashCode;
        }

        /// <summary>
        /// A bare equality gives no hash, so all nodes hash alike and only Equals tells them apart.
        /// </summary>
        public NodeDataDefaultEqualityComparer(Func<T, T, bool> equals)
        {
            if (equals == null) throw new ArgumentNullException(nameof(equals));
            m_equals = equals;
            m_hash = x => 0;
        }

        public bool Equals(INode<T> x, INode<T> y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return m_equals(x.Data, y.Data);
        }

        public int GetHashCode(INode<T> obj)
        {
            if (obj == null || obj.Data == null) return 0;
            return m_hash(obj.Data);
        }
    }
}
