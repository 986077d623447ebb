using System;
using System.Linq;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Spec
{
    /// <summary>
    /// Finds the nodes of a tree by the WatchKey of the configuration each one holds. The tree
    /// follows the configuration layout: the root, then the server as its first child.
    /// </summary>
    public class WatchKeyConverter<T>
    {
        private readonly ITree<T> m_tree;
        private readonly Func<T, ConfigBase> m_getConfig;

        public WatchKeyConverter(ITree<T> tree, Func<T, ConfigBase> getConfig)
        {
            m_tree = tree;
            m_getConfig = getConfig;
        }

        /// <summary>
        /// Returns null when no node holds a configuration with this key.
        /// </summary>
        public INode<T> FindNode(WatchKey key)
        {
            return m_tree.Nodes.FirstOrDefault(x => m_getConfig(x.Data).Id == key);
        }

        /// <summary>
        /// Key of the server node, the first child of the root.
        /// </summary>
        public WatchKey GetServerId()
        {
            return m_getConfig(m_tree.Root.Child.Data).Id;
        }
    }
}
