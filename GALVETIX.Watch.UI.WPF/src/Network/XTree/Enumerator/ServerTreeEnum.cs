/*
 * Walks a source tree in pre-order and writes into a target tree as it goes. All three enumerators
 * step the same way: they go to the current node's first child if there is one, otherwise they
 * climb toward Root until some node has a next sibling and step onto it, and the walk ends once
 * Root is reached. AddingEnumerator asks a generator for product items at every blueprint step and
 * uses a per-depth map of product nodes to decide where the items go. The other two copy source
 * data into the target, one without placement and one under copies of accepted ancestors. Run
 * drives MoveNext to the end, changing the target along the way.
 */
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator
{
    /// <summary>
    /// Builds the target tree level by level from the blueprint tree. The generator turns each
    /// blueprint parent/child class step into product items under every product node of the parent
    /// class.
    /// </summary>
    public class AddingEnumerator<TClass, TProduct> : BaseNodesEnumerableCollection<TClass>
    {
        private readonly ITree<TClass> m_blueprint;
        private readonly ITree<TProduct> m_target;
        private readonly ITreeItemGenerator<TClass, TProduct> m_generator;
        /// <summary>
        /// When true, generated items already held by a direct child are not added again, and those
        /// existing children are reused for deeper steps; when false, every generated item is
        /// added.
        /// </summary>
        private readonly bool m_supportUpdate;
        /// <summary>
        /// Holds, for each depth, the product nodes made for the blueprint node most recently
        /// entered at that depth. Ancestor levels stay intact because each step rewrites only its
        /// own depth.
        /// </summary>
        private DepthNodeMap m_buildMap;

        /// <summary>
        /// Holds the product nodes created during the current Run, in creation order. Run clears it
        /// first, and AddToNode reads its tail to pick out the nodes a single call created.
        /// </summary>
        public List<INode<TProduct>> Added { get; } = new List<INode<TProduct>>();

        /// <summary>
        /// The base call casts the blueprint to NodeTree, so any other ITree implementation fails
        /// here. Building the depth map here checks the target root at construction.
        /// </summary>
        public AddingEnumerator(ITree<TClass> blueprint, ITree<TProduct> target, 
            ITreeItemGenerator<TClass, TProduct> generator, bool supportUpdate)
            : base((NodeTree<TClass>)blueprint)
        {
            m_blueprint = blueprint;
            m_target = target;
            m_generator = generator;
            m_supportUpdate = supportUpdate;
            // The target root is registered at its own depth, the blueprint root's, so each
            // blueprint depth maps to the product nodes at that depth. The target must be passed
            // at its root, or this throws.
            m_buildMap = new DepthNodeMap(m_target.Root, generator.Comparer);
        }

        /// <summary>
        /// Builds a fresh enumerator over the same trees and generator; Added and the depth map are
        /// not carried over.
        /// </summary>
        protected override BaseNodesEnumerableCollection<TClass> CreateCopy()
        {
            return new AddingEnumerator<TClass, TProduct>(m_blueprint, m_target, m_generator, m_supportUpdate);
        }

        /// <summary>
        /// Each step into a blueprint node first drops that node's depth from the map, then fills
        /// it from the products at the parent depth. For example, take Root(0) with children A and
        /// C, where A has child B. Entering A generates items under the root product and records
        /// them at 1. Entering B uses level 1 and records its items at 2. Climbing back from B and
        /// stepping to C replaces level 1 with C items, built again from level 0.
        /// </summary>
        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (CurrentNode.Child != null)
                {
                    // Without this removal, the merges would add to the level left behind by an
                    // earlier blueprint node at the same depth.
                    m_buildMap.Remove(CurrentNode.Depth + 1);
                    // GetNodes returns a snapshot list. It is empty when the parent level has no
                    // products, and then nothing is generated for this child.
                    foreach (var node in m_buildMap.GetNodes(CurrentNode.Depth))
                    {
                        if (m_supportUpdate)
                            UpdateNode(node, Generate(CurrentNode.Data, node.Data, CurrentNode.Child.Data));
                        else
                            AddToNode(node, Generate(CurrentNode.Data, node.Data, CurrentNode.Child.Data));
                    }
                    CurrentNode = CurrentNode.Child;
                    return true;
                }

                // Climbs only while the current node is below Root, so reaching Root ends the walk
                // even if Root has siblings.
                while (CurrentNode.Parent != null && CurrentNode != Root)
                {
                    if (CurrentNode.Next != null)
                    {
                        m_buildMap.Remove(CurrentNode.Next.Depth);
                        // Level Next.Depth - 1 still belongs to CurrentNode.Parent, the sibling's
                        // shared parent, because descending below it rewrote only deeper levels.
                        foreach (var node in m_buildMap.GetNodes(CurrentNode.Next.Depth - 1))
                        {
                            if (m_supportUpdate)
                                UpdateNode(node, Generate(CurrentNode.Parent.Data, node.Data, CurrentNode.Next.Data));
                            else
                                AddToNode(node, Generate(CurrentNode.Parent.Data, node.Data, CurrentNode.Next.Data));
                        }
                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    CurrentNode = CurrentNode.Parent;
                }
            }
            // Setting AfterLast marks the end, and returning false stops the loop in Run.
            AfterLast = true;
            return false;
        }

        /// <summary>
        /// Adds every generated item, even one equal to an existing child, then records the added
        /// nodes at the next depth. This lets later blueprint steps attach beneath them.
        /// </summary>
        private void AddToNode(INode<TProduct> node, HashSet<TProduct> actualChildren)
        {
            // Marks where this call's nodes begin in Added, so GetRange picks exactly them. For
            // example, with 5 earlier entries and 3 new items, the range is GetRange(5, 3).
            var first = Added.Count;
            foreach (var item in actualChildren)
            {
                var newNode = node.AddChild(item);
                Added.Add(newNode);
            }
            // Each step starts its level afresh, so the depth map holds only the products of the
            // class being built, and later steps write under none from other branches.
            m_buildMap.Merge(node.Depth + 1, Added.GetRange(first, Added.Count - first));
        }

        /// <summary>
        /// Adds only the generated items that no direct child already holds, matched by the
        /// generator's comparer. For example, generated {x, y, z} with existing children x and y
        /// adds only z.
        /// </summary>
        private void UpdateNode(INode<TProduct> node, HashSet<TProduct> actualChildren)
        {
            HashSet<TProduct> missing = new HashSet<TProduct>(actualChildren, m_generator.Comparer);

            // С помощью данного прохода удаляем из меттода все уже существующие объекты и в итоге остается тол.
            // что отсутствует.
            missing.ExceptWith(node.Children.Select(x => x.Data));

            // Only truly new nodes enter Added; reused children reach the depth map through the
            // merge below but not Added.
            foreach (var item in missing)
            {
                var newNode = node.AddChild(item);
                Added.Add(newNode);
            }
            // Merging existing generated children as well lets an update run place deeper items
            // under nodes that were already in the target.
            m_buildMap.Merge(node.Depth + 1, node.DirectChildren.Nodes.Where(x => actualChildren.Contains(x.Data)).ToList());
        }

        /// <summary>
        /// Walks the whole blueprint once, so afterwards Added holds every product node this run
        /// created. The depth map is emptied at the end.
        /// </summary>
        public void Run()
        {
            Added.Clear();

            do { } while (MoveNext());

            m_buildMap.Clear();
        }

        /// <summary>
        /// Climbs from node until it reaches depth CurrentNode.Depth - 1 or a node with no parent,
        /// and returns that node. A null input gives null.
        /// </summary>
        private INode<TProduct> FindNextNode(INode<TProduct> node)
        {
            var curr = node;
            while (curr != null && (curr.Parent != null && curr.Depth != CurrentNode.Depth - 1))
                curr = curr.Parent;

            return curr;
        }

        /// <summary>
        /// Recursively climbs parents and returns the node itself or the ancestor at the given
        /// depth. It returns null when the chain ends first.
        /// </summary>
        private INode<TProduct> GoToDepth(INode<TProduct> node, int depth)
        {
            if (node == null)
                return null;

            return node.Depth == depth ? node : GoToDepth(node.Parent, depth);
        }

        /// <summary>
        /// Passes the blueprint parent class, one product node's data and the child class. The
        /// returned set is what AddToNode or UpdateNode places under that product node.
        /// </summary>
        private HashSet<TProduct> Generate(
            TClass parentClass, TProduct parent, TClass childClass)
        {
            return m_generator.Generate(parentClass, parent, childClass);
        }

        /// <summary>
        /// Keeps a set of product nodes per depth. A depth gets an entry only after a non-empty
        /// merge.
        /// </summary>
        private class DepthNodeMap
        {
            private Dictionary<int, NodesOnLevel> m_map = new Dictionary<int, NodesOnLevel>();
            private IEqualityComparer<TProduct> m_comparer;

            /// <summary>
            /// Throws InvalidOperationException unless given a root, then seeds the map with the
            /// root at the root's own depth.
            /// </summary>
            public DepthNodeMap(INode<TProduct> root, IEqualityComparer<TProduct> comparer)
            {
                if (!root.IsRoot)
                    throw new InvalidOperationException();
                m_comparer = comparer;
                Merge(root.Depth, root);
            }

            /// <summary>
            /// Empty input returns before LastDepth or MaxDepth change. A step that generated
            /// nothing therefore leaves no entry at its depth, and GetNodes for that depth returns
            /// an empty list.
            /// </summary>
            public void Merge(int depth, IList<INode<TProduct>> nodes)
            {
                if (!nodes.Any())
                    return;

                LastDepth = depth;
                if (LastDepth > MaxDepth)
                    MaxDepth = LastDepth;

                if (!m_map.ContainsKey(depth))
                {
                    m_map.Add(depth, new NodesOnLevel(depth, nodes, m_comparer));
                    return;
                }

                m_map[depth].Add(nodes);
            }

            /// <summary>
            /// Removing a depth that has no entry does nothing.
            /// </summary>
            public void Remove(int depth)
            {
                m_map.Remove(depth);
            }

            public void Merge(int depth, INode<TProduct> node)
            {
                Merge(depth, new INode<TProduct>[] { node });
            }

            /// <summary>
            /// On success, nodes is a new list copied from the level's set, so callers can iterate
            /// it while the map is being changed.
            /// </summary>
            public bool TryGetNodes(int depth, out IList<INode<TProduct>> nodes)
            {
                nodes = null;
                if (m_map.ContainsKey(depth))
                {
                    nodes = m_map[depth].Nodes.ToList();
                    return true;
                }
                return false;
            }

            public IList<INode<TProduct>> GetNodes(int depth)
            {
                if (TryGetNodes(depth, out var nodes))
                    return nodes;
                return new List<INode<TProduct>>();
            }

            public int MaxDepth { get; private set; }
            public int LastDepth { get; private set; }

            /// <summary>
            /// Scans from depth down to -1 and returns the nodes of the first level present, or
            /// null if none is. For example, with only levels 0 and 1 present, depth 3 tries 3 and
            /// 2, then returns level 1.
            /// </summary>
            public IList<INode<TProduct>> GetLastNodes(int depth)
            {
                for (var i = depth; i >= -1; i--)
                {
                    if (TryGetNodes(i, out var result))
                        return result;
                }
                return null;
            }

            public void Clear()
            {
                foreach (var item in m_map)
                {
                    item.Value.Clear();
                }
                m_map.Clear();
            }

            /// <summary>
            /// Treats two nodes as equal when the product comparer finds their data equal; the hash
            /// comes from the data's own GetHashCode.
            /// </summary>
            private class NodeComp : IEqualityComparer<INode<TProduct>>
            {
                private IEqualityComparer<TProduct> m_comparer;

                public NodeComp(IEqualityComparer<TProduct> comparer)
                {
                    m_comparer = comparer;
                }

                public bool Equals(INode<TProduct> x, INode<TProduct> y)
                {
                    return m_comparer.Equals(x.Data, y.Data);
                }

                public int GetHashCode(INode<TProduct> obj)
                {
                    return obj.Data.GetHashCode();
                }

                private static IEqualityComparer<INode<TProduct>> s_instance;

                public static IEqualityComparer<INode<TProduct>> Create(IEqualityComparer<TProduct> comparer)
                {
                    return s_instance ?? (s_instance = new NodeComp(comparer));
                }
            }

            /// <summary>
            /// Nodes whose data compare equal are held once per level, because HashSet.Add keeps
            /// the first one and ignores later ones.
            /// </summary>
            private class NodesOnLevel
            {
                public int Depth { get; }
                public HashSet<INode<TProduct>> Nodes { get; }

                public NodesOnLevel(int depth, IList<INode<TProduct>> nodes, IEqualityComparer<TProduct> comparer)
                {
                    this.Depth = depth;
                    Nodes = new HashSet<INode<TProduct>>(NodeComp.Create(comparer));
                    Add(nodes);
                }

                /// <summary>
                /// Throws InvalidOperationException on an empty list. Merge checks for empty input
                /// first, so calls that come through Merge never reach this.
                /// </summary>
                public void Add(IList<INode<TProduct>> nodes)
                {
                    if (!nodes.Any())
                        throw new InvalidOperationException();

                    foreach (var item in nodes)
                        Nodes.Add(item);
                }

                /// <summary>
                /// Joins the node data with ", " and cuts the trailing separator. For example,
                /// items a and b give "a, b, ", trimmed to "a, b"; an empty level gives an empty
                /// string.
                /// </summary>
                public override string ToString()
                {
                    var str = "";
                    foreach (var item in Nodes.Select(x => x.Data))
                        str += $"{item}, ";
                    if (str != "")
                        str = str.Substring(0, str.Length - 2);

                    return str;
                }

                public void Clear()
                {
                    Nodes.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Copies the data of each visited source node that passes the predicate into the target,
    /// optionally through a copier. A null predicate accepts every node.
    /// </summary>
    public class AddingFlatEnumerator<TProduct> : BaseNodesEnumerableCollection<TProduct>
    {
        private readonly ITree<TProduct> m_source;
        private readonly ITree<TProduct> m_target;
        private readonly Predicate<INode<TProduct>> m_predicate;
        private readonly Func<TProduct, TProduct> m_copier;

        public AddingFlatEnumerator(ITree<TProduct> source, ITree<TProduct> target,
            Predicate<INode<TProduct>> predicate = null, Func<TProduct, TProduct> copier = null)
            : base((NodeTree<TProduct>)source)
        {
            m_source = source;
            m_target = target;
            m_predicate = predicate;
            m_copier = copier;
        }

        protected override BaseNodesEnumerableCollection<TProduct> CreateCopy()
        {
            return new AddingFlatEnumerator<TProduct>(m_source, m_target, m_predicate, m_copier);
        }

        /// <summary>
        /// Every accepted node goes through the same target.AddChild call, whatever its depth in
        /// the source.
        /// </summary>
        private void AddChild(ITree<TProduct> target, INode<TProduct> node)
        {
            if (m_predicate == null)
                target.AddChild(Copy(node.Data));
            else
            {
                if (m_predicate(node))
                    target.AddChild(Copy(node.Data));
            }
        }

        /// <summary>
        /// Without a copier, the same data value held in the source is added to the target.
        /// </summary>
        private TProduct Copy(TProduct source)
        {
            if (m_copier != null)
                return m_copier(source);
            return source;
        }

        /// <summary>
        /// Each node is added when the walk steps onto it, so the source's pre-order becomes the
        /// order of the AddChild calls.
        /// </summary>
        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (CurrentNode.Child != null)
                {
                    AddChild(m_target, CurrentNode.Child);
                    CurrentNode = CurrentNode.Child;
                    return true;
                }

                while (CurrentNode.Parent != null && CurrentNode != Root)
                {
                    if (CurrentNode.Next != null)
                    {
                        AddChild(m_target, CurrentNode.Next);
                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    CurrentNode = CurrentNode.Parent;
                }
            }
            AfterLast = true;
            return false;
        }

        /// <summary>
        /// Drives the walk to its end; the target is filled along the way and nothing is returned.
        /// </summary>
        public void Run()
        {
            do { } while (MoveNext());
        }
    }

    /// <summary>
    /// Copies the nodes that pass the predicate into the target while keeping their nesting, and
    /// carries over the expanded state. A rejected node's accepted descendants are reattached under
    /// the copy of their nearest accepted ancestor, or under the target root.
    /// </summary>
    public class AddingPredicateEnumerator<T> : BaseNodesEnumerableCollection<T>
    {
        private readonly ITree<T> m_target;
        private readonly ITree<T> m_source;
        private readonly Predicate<INode<T>> m_predicate;
        private INode<T> m_currentNode;
        /// <summary>
        /// Maps each accepted source node to its copy in the target, and FindParentCopy reads it to
        /// place descendants.
        /// </summary>
        private readonly Dictionary<INode<T>, INode<T>> m_copies = new Dictionary<INode<T>, INode<T>>();

        /// <summary>
        /// A null predicate is rejected here, whereas the flat enumerator treats a null predicate
        /// as accepting all nodes.
        /// </summary>
        public AddingPredicateEnumerator(ITree<T> target, ITree<T> source, Predicate<INode<T>> predicate)
            : base((NodeTree<T>)source)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            m_source = source;
            m_predicate = predicate;
            m_target = target;
            m_currentNode = (NodeTree<T>)m_target;
        }

        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new AddingPredicateEnumerator<T>(m_target, m_source, m_predicate);
        }

        public override bool MoveNext()
        {
            // Обходим дерево только при перемещении вниз. Вниз - это переход к любому возможному потомку
            // Вверх перемещаться смысла нет - верхние ноды уже обработаны))
            if (base.MoveNext())
            {
                if (CurrentNode.Child != null)
                {
                    if (m_predicate(CurrentNode.Child))
                    {
                        // The new node is recorded as the copy of its source node, so accepted
                        // descendants nest beneath it.
                        m_currentNode = FindParentCopy(CurrentNode.Child).AddChild(CurrentNode.Child.Data);
                        m_copies[CurrentNode.Child] = m_currentNode;
                        m_currentNode.IsExpanded = CurrentNode.Child.IsExpanded;
                    }

                    CurrentNode = CurrentNode.Child;
                    return true;
                }

                while (CurrentNode.Parent != null && CurrentNode != Root)
                {
                    if (CurrentNode.Next != null)
                    {
                        if (m_predicate(CurrentNode.Next))
                        {
                            // A sibling is attached under the copy of its nearest accepted
                            // source ancestor, or under the target root if there is none.
                            m_currentNode = FindParentCopy(CurrentNode.Next).AddChild(CurrentNode.Next.Data);
                            m_copies[CurrentNode.Next] = m_currentNode;
                            m_currentNode.IsExpanded = CurrentNode.Next.IsExpanded;
                        }

                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    CurrentNode = CurrentNode.Parent;
                }
            }
            AfterLast = true;
            return false;
        }

        /// <summary>
        /// Starts at the node's parent, not the node itself, and climbs until it finds a recorded
        /// copy. Pre-order guarantees every ancestor was visited first. For example, with source A
        /// (accepted), then B (rejected), then C: for C, B has no copy but A does, so C goes under
        /// A's copy.
        /// </summary>
        private INode<T> FindParentCopy(INode<T> node)
        {
            for (var curr = node.Parent; curr != null; curr = curr.Parent)
                if (m_copies.TryGetValue(curr, out var copy))
                    return copy;
            return (NodeTree<T>)m_target;
        }

        /// <summary>
        /// Drives MoveNext to the end, filling both the target tree and the source-to-copy map as
        /// it goes.
        /// </summary>
        public void Run()
        {
            do { } while (MoveNext());
        }
    }

}
