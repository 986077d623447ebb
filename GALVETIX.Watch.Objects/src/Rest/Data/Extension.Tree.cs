/*
 * Extension methods that walk DTO trees, build composite keys from a node's branch, and convert
 * between DtoNode trees and INode/ITree trees. Branch order comes from GetBranch, root first. Each
 * full-key method folds the branch's key parts into a fresh KeyComposite; they differ only in
 * which parts they skip. ToDto and ToTree copy the structure depth first and keep child order. The
 * DTO-side key methods depend on Parent links, which FormParents rebuilds after deserialization.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public static partial class Extension
    {
        /// <summary>
        /// Yields each node's full key and data in pre-order; each key is rebuilt from that node's
        /// branch, so the cost grows with depth.
        /// </summary>
        public static IEnumerable<(KeyComposite Key, IData Data)> EnumerateKeyAndData(this DtoNode<IData> node)
        {
            yield return ((KeyComposite) node.GetKeyFull(), node.Data);
            foreach (var child in node.Items)
            foreach (var d in child.EnumerateKeyAndData())
                yield return d;
        }

        public static void Walk<T>(this DtoNode<T> node, Action<DtoNode<T>> action)
        {
            action(node);

            foreach (var child in node.Items)
                child.Walk(action);
        }

        public static IEnumerable<DtoNode<T>> EnumParents<T>(this DtoNode<T> node)
        {
            var p = node.Parent;
            while (p != null)
            {
                yield return p;
                p = p.Parent;
            }
        }

        public static IEnumerable<DtoNode<T>> EnumNodeAndParents<T>(this DtoNode<T> node)
        {
            yield return node;
            foreach (var parent in node.EnumParents())
                yield return parent;
        }

        /// <summary>
        /// Example: for root R with child A and grandchild B, EnumParents of B yields A then R;
        /// reversing gives R, A, and adding B gives [R, A, B].
        /// </summary>
        public static List<T> GetBranch<T>(this DtoNode<T> node)
        {
            var list = new List<T>();
            list.AddRange(node.EnumParents().Select(x => x.Data));
            list.Reverse();
            list.Add(node.Data);
            return list;
        }

        /// <summary>
        /// Keeps every part, KeyEmpty included, unlike the INode overload; the returned object is
        /// always a KeyComposite.
        /// </summary>
        public static IData GetKeyFull<T>(this DtoNode<T> node) where T : IData
        {
            var key = KeyComposite.New;
            foreach (var obj in node.GetBranch())
                key.AndWith(obj.GetKeyPart());
            return key;
        }

        /// <summary>
        /// Drops server and empty parts and keeps the rest in branch order.
        /// </summary>
        public static IData GetKeyFullWoServer<T>(this DtoNode<T> node) where T : IData
        {
            var key = KeyComposite.New;
            foreach (var obj in node.GetBranch())
            {
                var part = obj.GetKeyPart();
                if (part is KeyServer || part is KeyServerOld || part is KeyEmpty)
                    continue;
                key.AndWith(part);
            }

            return key;
        }

        public static DataNode ToDto(this ITree<IData> tree)
        {
            return tree.Root.ToDto();
        }

        /// <summary>
        /// The DTO shares the source nodes' Data objects; only the root is a DataNode, and its
        /// descendants are plain DtoNode&lt;IData&gt; created by AddChild.
        /// </summary>
        public static DataNode ToDto(this INode<IData> node)
        {
            var ret = new DataNode(node.Data);

            FormDtoTree(ret, node);

            return ret;
        }

        public static ITree<IData> ToTree(this DataNode data)
        {
            return ToTree((DtoNode<IData>) data);
        }

        /// <summary>
        /// Reads only Items, not Parent, so a freshly deserialized DTO can be converted without
        /// calling FormParents.
        /// </summary>
        public static ITree<IData> ToTree(this DtoNode<IData> data)
        {
            var tree = NodeTree<IData>.NewTree();
            tree.Root.Data = data.Data;

            FormTree(tree.Root, data);

            return tree;
        }

        public static void FormDtoTree<T>(DtoNode<T> targetParent, INode<T> node) where T : IData
        {
            foreach (var cc in node.Children)
                FormDtoTree(targetParent.AddChild(cc.Data), cc);
        }

        public static void FormTree<T>(INode<T> targetParent, DtoNode<T> node) where T : IData
        {
            foreach (var cc in node.Items)
                FormTree(targetParent.AddChild(cc.Data), cc);
        }

        /// <summary>
        /// Sets each descendant's Parent recursively; the starting node's own Parent is left
        /// unchanged.
        /// </summary>
        public static void FormParents<T>(this DtoNode<T> node)
        {
            foreach (var c in node.Items)
            {
                c.Parent = node;
                c.FormParents();
            }
        }

        public static T GetKeyFull<T>(this INode<T> node) where T : IData
            => GetKeyFull(node, x => x);

        /// <summary>
        /// Converts each branch object and skips KeyEmpty parts; T must be a type that a
        /// KeyComposite casts to, such as IData, or the final cast throws.
        /// </summary>
        public static T GetKeyFull<T, TObj>(this INode<TObj> node, Func<TObj, T> conv) where T : IData
        {
            var key = KeyComposite.New;
            foreach (var obj in node.GetBranch())
            {
                var part = conv(obj).GetKeyPart();
                if (part is KeyEmpty)
                    continue;
                key.AndWith(part);
            }

            return (T) (IData) key;
        }

        public static KeyMap<T> GetMap<T>(this ITree<T> tree) where T : IData => tree.Root.GetMap();

        /// <summary>
        /// Constructs the map over the node and calls Build before returning it.
        /// </summary>
        public static KeyMap<T> GetMap<T>(this INode<T> node) where T : IData
        {
            var ret = new KeyMap<T>(node);
            ret.Build();
            return ret;
        }

        public static KeyMapEn<T, TObj> GetMap<T, TObj>(this ITree<TObj> tree, Func<TObj, T> conv) where T : IData =>
            tree.Root.GetMap(conv);

        public static KeyMapEn<T, TObj> GetMap<T, TObj>(this INode<TObj> node, Func<TObj, T> conv) where T : IData
        {
            var ret = new KeyMapEn<T, TObj>(node, conv);
            ret.Build();
            return ret;
        }
    }
}
