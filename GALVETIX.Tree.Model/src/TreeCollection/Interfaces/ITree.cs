using System;
using System.Collections.Generic;

namespace GALVETIX.Tree.Model.TreeCollection.Interfaces
{
    /// <summary>
    /// A whole tree: its root node, the lookup of nodes by data and the events raised for changes
    /// made anywhere in it.
    /// </summary>
    public interface ITree<T> : IDisposable
    {
        INode<T> Root { get; }

        /// <summary>
        /// The data of the root.
        /// </summary>
        T Data { get; set; }

        /// <summary>
        /// Compares data for the node dictionaries; the default comparer when none was given.
        /// </summary>
        IEqualityComparer<T> DataComparer { get; set; }

        object SyncRoot { get; }

        /// <summary>
        /// The greatest depth of any node.
        /// </summary>
        int DepthMax { get; }

        NodeChildrenList<T> Children { get; }
        IEnumerableCollectionPair<T> DirectChildren { get; }
        IEnumerableCollectionPair<T> AllChildren { get; }

        /// <summary>
        /// The root and all the nodes below it.
        /// </summary>
        IEnumerableCollectionPair<T> All { get; }

        /// <summary>
        /// The nodes below the root, in pre-order, and their data.
        /// </summary>
        IEnumerableCollection<INode<T>> Nodes { get; }
        IEnumerableCollection<T> Values { get; }

        /// <summary>
        /// The number of nodes below the root.
        /// </summary>
        int Count { get; }
        int DirectChildCount { get; }

        INode<T> AddChild(T data);
        INode<T> InsertChild(T data);

        /// <summary>
        /// Adds copies of the top nodes of the given tree (the children of its root) under the
        /// root.
        /// </summary>
        void AddChild(ITree<T> tree);

        /// <summary>
        /// The first node in pre-order, the root included, whose data matches.
        /// </summary>
        INode<T> Find(Predicate<T> predicate);

        /// <summary>
        /// Every node holding the data, found through the tree's data dictionary.
        /// </summary>
        IEnumerable<INode<T>> FindNodesWith(T data);

        bool Contains(T data);

        /// <summary>
        /// True when a node holding a has an ancestor holding b, comparing data with comparer.
        /// </summary>
        bool IsAchildOfB(T a, T b, IEqualityComparer<T> comparer);

        /// <summary>
        /// Removes every node holding the data, returning their former parents.
        /// </summary>
        IEnumerable<INode<T>> RemoveFast(T data);

        /// <summary>
        /// Removes every node holding the data.
        /// </summary>
        void Remove(T data);

        /// <summary>
        /// Removes every node but the root.
        /// </summary>
        void Clear();

        /// <summary>
        /// Drops the root level: the first top node's data becomes the root's, and its children
        /// take its place under the root.
        /// </summary>
        void ShiftRoot();

        ITree<T> Copy();

        /// <summary>
        /// Asks the view to expand (or collapse) the node holding the data.
        /// </summary>
        void Expand(T data, bool isExpanded);

        /// <summary>
        /// Hands the action to whoever shows the tree, so that it runs in order with the view's
        /// own work; with nobody listening it runs at once.
        /// </summary>
        void ExecuteAction(Action<ITree<T>> action, bool onWorkerThread = false);

        event EventHandler Cleared;
        event EventHandler<NodeTreeDataEventArgs<T>> Setting;
        event EventHandler<NodeTreeDataEventArgs<T>> SetDone;
        event EventHandler<NodeTreeInsertEventArgs<T>> Inserted;
        event EventHandler<NodeTreeNodeEventArgs<T>> CutDone;
        event EventHandler<NodeTreeExpandEventArgs<T>> NodeExpaned;
        event EventHandler<NodeTreeSelectEventArgs<T>> NodeSelected;
        event EventHandler<NodeTreeExecuteEventArgs<T>> ActionExecuted;
    }
}
