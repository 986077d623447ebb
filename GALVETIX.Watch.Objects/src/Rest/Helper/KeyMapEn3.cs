/*
 * Indexes the nodes of a tree by a key computed from each node; a caller-supplied predicate
 * decides which keys are stored. The index is built in the constructor, and Build rebuilds it from
 * scratch.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public class KeyMapEn3<K, TObj>
    {
        private readonly INode<TObj> m_node;
        private readonly Func<INode<TObj>, K> m_getKey;
        private readonly Predicate<K> m_isKeyValid;
        private readonly Dictionary<K, INode<TObj>> m_map = new Dictionary<K, INode<TObj>>();

        public KeyMapEn3(INode<TObj> node, Func<INode<TObj>, K> getKey, Predicate<K> isKeyValid)
        {
            m_node = node;
            m_getKey = getKey;
            m_isKeyValid = isKeyValid;
            Build();
        }

        public void Build()
        {
            // Clears first, then adds the root and then each node in AllChildren.Nodes. Two nodes
            // with the same accepted key make Dictionary.Add throw ArgumentException.
            Clear();
            {
                var key = m_getKey(m_node.Root);
                if (m_isKeyValid(key))
                {
                    m_map.Add(key, m_node.Root);
                }
            }
            foreach (var child in m_node.AllChildren.Nodes)
            {
                var key = m_getKey(child);
                if (m_isKeyValid(key))
                {
                    m_map.Add(key, child);
                }
            }
        }

        public bool Contains(K key)
        {
            return m_map.ContainsKey(key);
        }
        
        /// <summary>
        /// Returns false with a null node when the key is absent.
        /// </summary>
        public bool TryGet(K key, out INode<TObj> value)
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
