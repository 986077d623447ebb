using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.Model.TreeCollection
{
    public class NodeTreeCheckEventArgs<T> : System.EventArgs
    {
        /// <summary>
        /// Item is queued
        /// </summary>
        public bool IsQueued { get; }

        /// <summary>
        /// origin node
        /// </summary>        
        public INode<T> Node { get; }

        /// <summary>
        /// Nodws checked as children for this node
        /// </summary>
        public List<INode<T>> Children { get; }

        /// <summary>
        /// Nodes checked as parent for this node
        /// </summary>
        public List<INode<T>> Parents { get; }

        /// <summary>
        /// Returns all nodes changed
        /// </summary>
        public IEnumerable<INode<T>> AllNodes => new[] { Node }.Concat(Children).Concat(Parents);

        /// <summary>
        /// Returns Node with children only
        /// </summary>
        public IEnumerable<INode<T>> NodeAndChildren => new[] { Node }.Concat(Children);

        /// <summary>
        /// The lists are stored as given, not copied, so the caller must not change them after
        /// raising the event. AllNodes and NodeAndChildren re-enumerate them on each access.
        /// </summary>
        public NodeTreeCheckEventArgs(INode<T> node, List<INode<T>> children, List<INode<T>> parents, bool isQueued = true)
        {
            Node = node;
            Children = children;
            Parents = parents;
            IsQueued = isQueued;
        }
    }
}
