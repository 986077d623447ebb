/*
 * Event data that carries a list of nodes. The constructor copies the given node references into
 * its own list, and Nodes exposes that list directly.
 */
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.Model.TreeCollection
{
    public class NodeTreeListNodeEventArgs<T> : System.EventArgs
    {
        /// <summary>
        /// Nodes belongs to list
        /// </summary>
        public List<INode<T>> Nodes => m_modes;

        private readonly List<INode<T>> m_modes = new List<INode<T>>();

        public NodeTreeListNodeEventArgs(IEnumerable<INode<T>> nodes)
        {
            m_modes.AddRange(nodes);
        }
    }
}
