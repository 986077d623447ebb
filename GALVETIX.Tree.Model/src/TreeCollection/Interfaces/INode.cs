using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace GALVETIX.Tree.Model.TreeCollection.Interfaces
{
    /// <summary>
    /// One node of a tree: its data, its links (Parent, Child, Previous, Next), its view state
    /// (expanded, three-state check) and its place in the tree.
    /// </summary>
    public interface INode<T> : INotifyPropertyChanged
    {
        T Data { get; set; }

        INode<T> Parent { get; }
        INode<T> Previous { get; }
        INode<T> Next { get; }
        INode<T> Child { get; }

        /// <summary>
        /// The root node of the tree this node belongs to.
        /// </summary>
        INode<T> Root { get; }
        ITree<T> Tree { get; }

        /// <summary>
        /// The root has depth 0, its children depth 1.
        /// </summary>
        int Depth { get; }
        bool IsRoot { get; }

        /// <summary>
        /// A node hanging directly under the root.
        /// </summary>
        bool IsTop { get; }
        bool HasChild { get; }

        /// <summary>
        /// The direct children in order.
        /// </summary>
        NodeChildrenList<T> Children { get; }
        IEnumerableCollectionPair<T> DirectChildren { get; }
        int DirectChildCount { get; }

        /// <summary>
        /// All descendants in pre-order, the node itself excluded.
        /// </summary>
        IEnumerableCollectionPair<T> AllChildren { get; }

        /// <summary>
        /// The direct children by their data, under the tree's data comparer.
        /// </summary>
        IDictionary<T, INode<T>> Dict { get; }

        /// <summary>
        /// The place of the node in a pre-order walk of its tree; the root is 0.
        /// </summary>
        int SortIndex { get; }

        int Weight { get; set; }
        bool IsExpanded { get; set; }
        bool IsSelected { get; set; }
        bool? IsChecked { get; set; }

        /// <summary>
        /// False when the user may not change the node's checkbox.
        /// </summary>
        bool IsCheckedEnabled { get; set; }

        /// <summary>
        /// Adds a new last child holding the data.
        /// </summary>
        INode<T> AddChild(T data);
        INode<T> InsertChild(T data);

        /// <summary>
        /// Adds a new node holding the data right after this one, under the same parent.
        /// </summary>
        INode<T> InsertNext(T data);

        void Remove();

        /// <summary>
        /// Removes the direct children holding the data.
        /// </summary>
        void Remove(T data);

        /// <summary>
        /// Removes the direct children holding the data, found through Dict; true when one was
        /// removed.
        /// </summary>
        bool RemoveFast(T data);

        /// <summary>
        /// The node and its subtree, one node a line, indented by depth.
        /// </summary>
        string ToStringRecursive();

        /// <summary>
        /// A new tree whose root holds this node's data and state, with the descendants copied.
        /// </summary>
        ITree<T> Copy();

        void SetIsCheckedSilently(bool? value);
        void IsCheckedPropertyRefresh();
        bool? IsCheckedByChildren(Predicate<INode<T>> predicate = null);
        void SetIsCheckedUp(bool? value, bool notify = true);
        void SetIsCheckedUpAndDown(bool? value, Predicate<INode<T>> predicate = null);
        void SetIsCheckedByLeafValues(bool notify, Predicate<INode<T>> predicate = null);

        void SortDirectChildren(IComparer<T> comparer, CancellationToken token);
        void SortAllChildren(IComparer<T> comparer, CancellationToken token);

        event EventHandler<NodeTreeInsertEventArgs<T>> Inserted;
        event EventHandler<NodeTreeNodeEventArgs<T>> Cutting;
        event EventHandler<NodeTreeNodeEventArgs<T>> CutDone;
    }
}
