using System;
using System.Collections.Generic;

namespace GALVETIX.Tree.Model.TreeCollection.Interfaces
{
    /// <summary>
    /// One walk over nodes, seen as the nodes themselves or as their data.
    /// </summary>
    public interface IEnumerableCollectionPair<T>
    {
        IEnumerableCollection<INode<T>> Nodes { get; }
        IEnumerableCollection<T> Values { get; }

        /// <summary>
        /// The first node of the walk whose data matches, or null.
        /// </summary>
        INode<T> Find(Predicate<T> predicate);
    }

    /// <summary>
    /// A walk that can be counted; each enumeration walks anew.
    /// </summary>
    public interface IEnumerableCollection<TItem> : IEnumerable<TItem>
    {
        int Count { get; }
    }
}
