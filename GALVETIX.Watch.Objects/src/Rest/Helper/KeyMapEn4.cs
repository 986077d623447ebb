/*
 * Indexes every node of a DtoNode tree by a key computed from that node, keeping only keys the
 * caller's predicate accepts. The index is built in the constructor, and Build rebuilds it.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public class KeyMapEn4<K, TObj>
    {
        private readonly DtoNode<TObj> m_root;
        private readonly Func<DtoNode<TObj>, K> m_getKey;
        private readonly Predicate<K> m_isKeyValid;
        private readonly Dictionary<K, DtoNode<TObj>> m_map = new Dictionary<K, DtoNode<TObj>>();

        public KeyMapEn4(DtoNode<TObj> root, Func<DtoNode<TObj>, K> getKey, Predicate<K> isKeyValid)
        {
            m_root = root;
            m_getKey = getKey;
            m_isKeyValid = isKeyValid;
            Build();
        }

        public void Build()
        {
            Clear();
            // Walk visits the root and then its descendants in pre-order. A second node with an
            // already stored key makes Add throw ArgumentException.
            m_root.Walk(x =>
            {
                var key = m_getKey(x);
                if (m_isKeyValid(key))
                {
                    m_map.Add(key, x);
                }
            });
        }

        public bool Contains(K key)
        {
            return m_map.ContainsKey(key);
        }

        /// <summary>
        /// Returns false with a null node when the key is absent.
        /// </summary>
        public bool TryGet(K key, out DtoNode<TObj> value)
        {
            if (Contains(key))
            {
                value = m_map[key];
                return true;
            }
            value = null;
            return false;
        }

        public void Clear()
        {
            m_map.Clear();
        }
    }

}
