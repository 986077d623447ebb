/*
 * Extension methods for DtoNode trees and for converting them to and from ITree/INode trees. Walk
 * visits nodes depth-first, and EnumParents, EnumNodeAndParents and GetBranch climb the Parent
 * links. Conversion in either direction copies the root data and then recreates the children
 * recursively through AddChild. After deserialisation, FormParents rebuilds Parent from Items, so
 * the ancestor methods work on a freshly read tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Rest
{
    public static class Extension
    {
        #region DtoNode methods

        /// <summary>
        /// Pre-order: the action runs on a node before any of its children, and the recursion goes
        /// as deep as the tree.
        /// </summary>
        public static void Walk<T>(this DtoNode<T> node, Action<DtoNode<T>> action)
        {
            action(node);
            foreach (var item in node.Items)
            {
                Walk(item, action);
            }
        }

        /// <summary>
        /// Yields the parent nearest the node first and ends at the node whose Parent is null; the
        /// node itself is not included.
        /// </summary>
        public static IEnumerable<DtoNode<T>> EnumParents<T>(this DtoNode<T> node) 
        {
            var parent = node.Parent;
            while (parent != null)
            {
                yield return parent;
                parent = parent.Parent;
            }
        }

        public static IEnumerable<DtoNode<T>> EnumNodeAndParents<T>(this DtoNode<T> node)
        {
            yield return node;
            foreach (var parent in node.EnumParents())
            {
                yield return parent;  
            }
        }

        /// <summary>
        /// Parents come nearest first and are then reversed, so the list runs from the root to the
        /// node. For example, root A with child B and node C gives [A, B, C].
        /// </summary>
        public static List<T> GetBranch<T>(this DtoNode<T> node)
        {
            var list = new List<T>();
            list.AddRange(node.EnumParents().Select(x => x.Data));
            list.Reverse();
            list.Add(node.Data);
            return list;
        }

        public static DtoNode<T> ToDto<T>(this ITree<T> tree)
        {
            return tree.Root.ToDto();
        }

        public static DtoNode<T> ToDto<T>(this INode<T> node)
        {
            var ret = new DtoNode<T>(node.Data);
            FormDtoTree(ret, node);
            return ret;
        }
        public static ITree<T> ToTree<T>(this DtoNode<T> data)
        {
            var tree = NodeTree<T>.NewTree();
            tree.Root.Data = data.Data;
            FormTree(tree.Root, data);
            return tree;
        }

        /// <summary>
        /// Copies only the children, in order; the caller has already created targetParent with the
        /// node's own data.
        /// </summary>
        public static void FormDtoTree<T>(DtoNode<T> targetParent, INode<T> node)
        {
            foreach (var child in node.Children)
            {
                FormDtoTree(targetParent.AddChild(child.Data), child);
            }
        }
        
        public static void FormTree<T>(INode<T> targetParent, DtoNode<T> node)
        {
            foreach (var child in node.Items)
            {
                FormTree(targetParent.AddChild(child.Data), child);
            }
        }
        #endregion

        /// <summary>
        /// Sets each child's Parent to the node that lists it in Items, recursively; the starting
        /// node's own Parent is not touched.
        /// </summary>
        public static void FormParents<T>(this DtoNode<T> node)
        {
            foreach (var item in node.Items)
            {
                item.Parent = node;
                FormParents(item);
            }
        }
        
    }
}
