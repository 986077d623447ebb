/*
 * Indexes the nodes of a tree by a key computed from each node; only keys that IsKeyValid accepts
 * are stored. The index is built in the constructor, and Build rebuilds it from scratch to reflect
 * tree changes made since.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public partial class KeyMapEn2<K, TObj>
    {
        private readonly INode<TObj> m_node;
        private readonly Func<INode<TObj>, K> m_getKey;
        private readonly Dictionary<K, INode<TObj>> m_map = new Dictionary<K, INode<TObj>>();

        public KeyMapEn2(INode<TObj> node, Func<INode<TObj>, K> getKey)
        {
            m_node = node;
            m_getKey = getKey;
            Build();
        }

        public void Build()
        {
            // Clears first, then adds the root and then each node in AllChildren.Nodes.
            // Dictionary.Add throws ArgumentException if two nodes produce the same valid key.
            Clear();
            {
                var key = m_getKey(m_node.Root);
                if (IsKeyValid(key))
                {
                    m_map.Add(key, m_node.Root);
                }
            }
            foreach (var child in m_node.AllChildren.Nodes)
            {
                var key = m_getKey(child);
                if (IsKeyValid(key))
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
