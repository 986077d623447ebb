/*
 * Generic tree utilities for ITreeNode<T>. They walk a node and its Children depth-first, filter a
 * traversal by exact type, climb Parent links, and rebuild a chain of parent copies. Traverse is
 * lazy and visits each node before its children. TryFind, Find and Walk test the starting node
 * themselves and then reuse Traverse on its Children. CopyParents calls itself up the source's
 * Parent chain, and at each step it hangs a new copy above the current root of the item being
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Structure
{
    public static class Helper
    {
        /// <summary>
        /// Pre-order traversal. For roots [A, B], where A has children [A1, A2], the order is A,
        /// A1, A2, B. Each level of depth adds one nested iterator.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(IEnumerable<T> nodes)
            where T : ITreeNode<T>
        {
            foreach (var node in nodes)
            {
                yield return node;

                foreach (var e in Traverse(node.Children))
                {
                    yield return e;
                }
            }
        }


        

        public static IEnumerable<TConstraint> Traverse<T, TConstraint>(IEnumerable<T> nodes)
            where T : ITreeNode<T>
            where TConstraint : T
        {
            // Input that is not an IList<T> yields nothing at all, even when it holds nodes.
            if (nodes is IList<T> enumerable == false)
                yield break;


            var values = Traverse(enumerable).ToList();
            foreach (var node in values)
            {
                // This checks for an exact type match, so a subclass of TConstraint is skipped.
                if(node.GetType() == typeof(TConstraint))
                    yield return (TConstraint)node;
            }
        }

        public static IEnumerable<T> EnumerateParents<T>(T item)
            where T : ITreeNode<T>
        {
            List<T> parents = new List<T>();
            // Ancestors are listed from the nearest parent up to the root.
            for (var trip = item.Parent; trip != null; trip = trip.Parent)
            {
                T trip_copy = trip.Copy();
                // The Children of what Copy returns are cleared, so each listed ancestor comes
                // without its subtree.
                trip_copy.Children.Clear();
                parents.Add(trip_copy);
            }
            return parents;
        }

        /// <summary>
        /// Скопировать родителей в указанный элемент <see cref="T"/>, будь то он просто копия или на основе другого элемента.
        /// Копируются только опред. хар-ки, по указаниями реализации класса <see cref="T.Copy"/>. Также копируются соединение
        /// ParentChild
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sourceItem">Элемент кот. берем родителей</param>
        /// <param name="buildedItem">Элемент, в который закладываем родителей.</param>
        public static void CopyParents<T>(T sourceItem, ref T buildedItem)
            where T : ITreeNode<T>
        {
            if(sourceItem == null)
                return;
 
            // The source item itself is copied first, not only its parents. The copy's Parent is
            // reset so that the chain can be rebuilt link by link.
            var copyOfSourceItem = sourceItem.Copy();
            copyOfSourceItem.Parent = default;

            if (buildedItem == null)
                buildedItem = copyOfSourceItem;
            else
            {
                // Take a source C whose parent is B, whose parent is A, with buildedItem null. The
                // first call sets buildedItem to C'. Later calls set C'.Parent to B' and then
                // B'.Parent to A'.
                var root = GetRoot(buildedItem);
                root.Parent = copyOfSourceItem;
            }

            //заключаем в цикл, пока не дойдем до корневого элемента 
            if(sourceItem.Parent != null)
                CopyParents(sourceItem.Parent, ref buildedItem);
        }

        /// <summary>
        /// Follows Parent links until one is null. A null item throws instead of returning default.
        /// </summary>
        public static T GetRoot<T>(T item)
            where T : ITreeNode<T>
        {
            if(item == null)
                throw new InvalidOperationException();

            var parent = item;
            while (parent.Parent != null)
                parent = parent.Parent;
            return parent;
        }

        /// <summary>
        /// Returns the nearest node, starting with the item itself, whose exact type is
        /// TConstraint. This is not necessarily the root. If the chain runs out, default is
        /// returned.
        /// </summary>
        public static TConstraint GetRoot<T, TConstraint>(T item)
            where T : ITreeNode<T>
            where TConstraint : T
        {
            if (item == null)
                return default;

            if (item.GetType() == typeof(TConstraint))
                return (TConstraint)item;

            return GetRoot<T, TConstraint>(item.Parent);
        }

        /// <summary>
        /// The starting node is tested first, then its descendants in pre-order. The first match
        /// wins, and match is default when nothing matches.
        /// </summary>
        public static bool TryFind<T>(T tree, Predicate<T> predicate, out T match) where T :ITreeNode<T>
        {
            if (predicate(tree))
            {
                match = tree;
                return true;
            }

            foreach (var node in Traverse(tree.Children))
            {
                if (predicate(node))
                {
                    match = node;
                    return true;
                }
            }

            match = default;
            return false;
        }

        /// <summary>
        /// On a miss this returns default, which cannot be told apart from a found node equal to
        /// default.
        /// </summary>
        public static T Find<T>(this T tree, Predicate<T> predicate) where T : ITreeNode<T>
        {
            TryFind(tree, predicate, out T point);
            return point;
        }

        /// <summary>
        /// Обойти всё дерево и выполнить действие <see cref="Func{T,TResult,Boolean}"/> над элементами дерева.
        /// </summary>
        /// <param name="tree">Дерево</param>
        /// <param name="actionAndDecisionToStopWalking">Функтор, который выполняет действие над элементами дерева. True - если необходимо прервать обход дерева</param>
        /// <typeparam name="T"></typeparam>
        public static void Walk<T>(this T tree, Func<T, bool> actionAndDecisionToStopWalking)
            where T : ITreeNode<T>
        {
            // The callback returns true to stop the walk. The starting node is always visited
            // first.
            if (actionAndDecisionToStopWalking(tree))
                return;

            foreach (var node in Traverse(tree.Children)) 
                if (actionAndDecisionToStopWalking(node))
                    return;
        }




    }
}
