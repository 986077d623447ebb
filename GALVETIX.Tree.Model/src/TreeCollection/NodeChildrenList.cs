using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.Model.TreeCollection
{
    /// <summary>
    /// The direct children of a node as a list, in order. The node keeps it in step with its
    /// links; Refresh reads the links again.
    /// </summary>
    public class NodeChildrenList<T> : List<INode<T>>
    {
        private readonly INode<T> m_owner;

        public NodeChildrenList(INode<T> owner)
        {
            m_owner = owner;
            Refresh();
        }

        public void Refresh()
        {
            Clear();
            for (var c = m_owner.Child; c != null; c = c.Next) Add(c);
        }
    }
}
