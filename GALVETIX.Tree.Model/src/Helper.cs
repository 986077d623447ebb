/*
 * Static helpers for the INode<T>/ITree<T> model cover several areas: traversal, bottom-up weight
 * and checkbox aggregation, node removal with optional pruning of empty ancestors, merging, branch
 * extraction, projection into new trees, and conversion to and from XML and parent-id tables.
 * Traversals either walk the DirectChildren/Children collections with an explicit queue or stack,
 * or follow the Child/Next/Parent links with no extra storage. The merge variants each match
 * source nodes against a target's direct children, then either update and recurse into a match or
 * add new children. The dictionary accessors reach the data-to-nodes index by casting the tree
 * root to NodeTree<T>.RootObject. Merge, remove and truncate methods change the target tree in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using System.Threading;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using System.Xml;
using GALVETIX.Tree.Model.Comparers;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Serialization;
using System.Reactive.Linq;

namespace GALVETIX.Tree.Model
{
    public static class Helper
    {
        /// <summary>
        /// Searches level by level and returns the first node the predicate accepts, or null when
        /// none does. For a root A with children B and C, where B has child D, nodes are tested in
        /// the order A, B, C, D.
        /// </summary>
        public static INode<T> BFS<T>(INode<T> node, Predicate<INode<T>> predicate)
        {
            if (node is null) throw new ArgumentNullException(nameof(node));
            if (predicate is null) throw new ArgumentNullException(nameof(predicate));
            var queue = new Queue<INode<T>>();            
            queue.Enqueue(node);
            while (queue.Any())
            {
                var n = queue.Dequeue();
                // Children are queued before the predicate is tested, so a hit on n still leaves
                // its children sitting in the queue when the method returns.
                foreach (var c in n.DirectChildren.Nodes) queue.Enqueue(c);
                if (predicate.Invoke(n)) return n;
            }
            return null;
        }
        /// <summary>
        /// Visits every node in level order and runs the action on those the predicate accepts. A
        /// null predicate is allowed and means every node, because DoConditionalAction treats null
        /// as unconditional.
        /// </summary>
        public static void BFS<T>(INode<T> node, Predicate<INode<T>> predicate, Action<INode<T>> action)
        {
            if (node is null) throw new ArgumentNullException(nameof(node));
            if (action is null) throw new ArgumentNullException(nameof(action));
            var queue = new Queue<INode<T>>();            
            queue.Enqueue(node);
            while (queue.Any())
            {
                var n = queue.Dequeue();
                foreach (var c in n.DirectChildren.Nodes) queue.Enqueue(c);
                DoConditionalAction(action, n, predicate);
            }

        }

        /// <summary>
        /// Runs a pre-order depth-first walk with an explicit stack, so deep trees do not recurse.
        /// For A with children B and C, where B has child D, the visit order is A, B, D, C.
        /// </summary>
        public static void DFS<T>(INode<T> node, Predicate<INode<T>> predicate, Action<INode<T>> action, CancellationToken token)
        {
            if (node is null) throw new ArgumentNullException(nameof(node));
            if (action is null) throw new ArgumentNullException(nameof(action));
            var stack = new Stack<INode<T>>();
            stack.Push(node);
            while (stack.Any())
            {
                // Cancellation ends the loop quietly instead of throwing, so a caller sees an
                // ordinary return with only part of the tree visited.
                if (token.IsCancellationRequested) break;
                var n = stack.Pop();
                // Children are pushed last-first so that the first child is popped next, which
                // keeps siblings in their stored order.
                foreach (var c in n.DirectChildren.Nodes.Reverse())
                {
                    stack.Push(c);
                    // Breaking here can leave some children unpushed. The current node still gets
                    // its action, and the outer check then stops the walk.
                    if (token.IsCancellationRequested) break;
                }
                DoConditionalAction(action, n, predicate);
            }
        }

        /// <summary>
        /// The argument check sits outside the iterator so that a null children function fails at
        /// call time rather than on the first MoveNext. The root itself is not checked.
        /// </summary>
        public static IEnumerable<T> DepthFirst<T>(T root, Func<T, IEnumerable<T>> children)
        {
            if (children is null) throw new ArgumentNullException(nameof(children));
            return DepthFirstIterator(root, children);
        }

        /// <summary>
        /// Walks any type in pre-order, given a function that lists a value's children. The stack
        /// holds one open child enumerator per level, acting as the sibling cursor for that level.
        /// After yielding the current value, the walk descends into its first child if it has one.
        /// Otherwise it advances the enumerators from the top of the stack, popping exhausted ones,
        /// until some level still has a sibling. For R with children A and B, where A has child C,
        /// the output is R, A, C, B.
        /// </summary>
        static IEnumerable<T> DepthFirstIterator<T>(T root, Func<T, IEnumerable<T>> children)
        {
            T current = root;
            var iterators = new Stack<IEnumerator<T>>();
            try
            {
                for (; ; )
                {
                    yield return current;

                    var it = children(current).GetEnumerator();
                    if (it.MoveNext())
                    {
                        current = it.Current;
                        iterators.Push(it);
                    }
                    else
                    {
                        // This enumerator was never pushed, so it has to be disposed here or it
                        // would not be disposed at all.
                        it.Dispose();
                        while (iterators.Count != 0)
                        {
                            it = iterators.Peek();
                            if (it.MoveNext())
                            {
                                current = it.Current;
                                break;
                            }
                            else
                            {
                                iterators.Pop().Dispose();
                            }
                        }
                        // An empty stack means every level is exhausted and the whole tree has
                        // been yielded.
                        if (iterators.Count == 0) break;
                    }
                }
            }
            finally
            {
                // This also runs when a consumer stops enumerating early, so enumerators still
                // open on the stack get disposed.
                while (iterators.Count != 0)
                    iterators.Pop().Dispose();
            }
        }
        /// <summary>
        /// Applies DepthFirst to an exception chain. An AggregateException's children are its
        /// InnerExceptions, and any other exception's child is its single non-null InnerException.
        /// The final filter keeps only exceptions that have no InnerException.
        /// </summary>
        static void Example1(Exception exception)
        {
            var innerMostException = DepthFirst(exception, ex =>
            {
                var innerException = (ex as AggregateException)?.InnerExceptions ??
                                     new[] { ex.InnerException }.Where(e => e != null);
                return innerException;
            }).Where(ex => ex.InnerException == null);
        }

        /// <summary>
        /// Applies DepthFirst to assembly references, with each referenced AssemblyName loaded
        /// through Assembly.Load to produce the children.
        /// </summary>
        static void Example2(Assembly assembly)
        {
            DepthFirst(assembly, a => a.GetReferencedAssemblies().Select(Assembly.Load));
        }


        //Impl(p, q) = !p || q
        static readonly Func<Func<bool>, Func<bool>, bool> Impl = (a, b) => { return !a() || (b()); };

        /// <summary>
        /// Returns true as soon as any node in AllChildren is expanded, and false when that
        /// collection is empty.
        /// </summary>
        public static bool CanCollapse<T>(ITree<T> tree)
        {
            return tree.AllChildren.Nodes.Any(x => x.IsExpanded);
        }
        /// <summary>
        /// Returns true as soon as any node in AllChildren is collapsed, and false when that
        /// collection is empty.
        /// </summary>
        public static bool CanExpand<T>(INode<T> tree)
        {
            return tree.AllChildren.Nodes.Any(x => !x.IsExpanded);
        }


        //Weight
        public static void SetNodeWeight<T>(this INode<T> node, Predicate<INode<T>> predicate)
        {
            // After this runs, each node's Weight is the number of nodes in its subtree, itself
            // included, that the predicate accepts. Suppose the root matches, its child B matches,
            // its child C does not, and C's child D matches. Then D is 1, C is 1, B is 1 and the
            // root is 3.
            node.Weight = predicate(node) ? 1 : 0;
            foreach (var cn in node.DirectChildren.Nodes) SetNodeWeight(cn, predicate);
            // The sum comes after the recursion because children's weights are only final once
            // their own subtrees have been processed.
            node.Weight += node.DirectChildren.Nodes.Sum(x => x.Weight);
        }

        //Checkbox
        public static void SetIsCheckedByLeafValues<T>(INode<T> node, bool notify, Predicate<INode<T>> predicate = null)
        {
            // Recomputes checked state bottom-up, so a parent reads its children's states only
            // after they have been updated. With a predicate, only children the predicate accepts
            // are recursed into, and the others keep their current state.
            foreach (var cn in node.DirectChildren.Nodes)
            {
                if (predicate == null) SetIsCheckedByLeafValues(cn, notify);
                if (predicate != null && predicate(cn)) SetIsCheckedByLeafValues(cn, notify, predicate);
            }
            // Leaves keep their own IsChecked value. Only nodes with children derive their state
            // from them, set silently first and then announced through a refresh only when notify
            // is set.
            if (node.HasChild)
            {
                node.SetIsCheckedSilently(node.IsCheckedByChildren(predicate));
                if (notify) node.IsCheckedPropertyRefresh();
            }
        }


        /// <summary>
        /// remove all nodes which has Data 
        /// </summary>
        public static bool RemoveNode<T>(T data, ITree<T> tree, bool removeEmptyParents)
        {
            // The result is true when RemoveFast yields at least one node. Each yielded node has
            // its Children refreshed and, when removeEmptyParents is set, is handed to
            // RemoveChildlessNodes for upward pruning.
            var removed = false;
            foreach (var x in tree.RemoveFast(data))
            {
                removed = true;
                x.Children.Refresh();
                if (removeEmptyParents) RemoveChildlessNodes(x);
            }
            return removed;
        }

        /// <summary>
        /// Prunes upward. A node is removed only if it has no Child and is not the root, and the
        /// same test is then repeated on its former parent. For a chain root→A→B where B has just
        /// lost its last child, B is removed, then A if it has no other child, and the walk stops
        /// at the root.
        /// </summary>
        public static void RemoveChildlessNodes<T>(INode<T> parent)
        {
            if (parent.Child != null) return;
            // The parent is read before Remove runs, so the climb continues from the former parent
            // whatever Remove does to the node's links.
            var p = parent.Parent;
            if (parent.IsRoot) return;
            parent.Remove();
            p.Children.Refresh();
            RemoveChildlessNodes(p);
        }


        /// <summary>
        /// A null predicate makes the action unconditional, which is what the traversal overloads
        /// rely on when no filter is given.
        /// </summary>
        private static void DoConditionalAction<T>(Action<INode<T>> action, INode<T> node, Predicate<INode<T>> predicate = null)
        {
            if (predicate is null)
            {
                action(node);
                return;
            }
            if (predicate(node)) action(node);
        }

        /// <summary>
        /// The optional comparer is passed straight to NodeTree&lt;T&gt;.NewTree. The root data is
        /// assigned after the tree exists.
        /// </summary>
        public static ITree<T> NewTree<T>(T root, IEqualityComparer<T> comparer = null)
        {
            var res = NodeTree<T>.NewTree(comparer);
            res.Root.Data = root;
            return res;
        }

        /// <summary>
        /// The new tree reuses the source's DataComparer and passes the source tree to AddChild.
        /// The root's Data is then set to the source root's Data.
        /// </summary>
        public static ITree<T> NewTree<T>(ITree<T> source)
        {
            var res = NodeTree<T>.NewTree(source.DataComparer);
            res.AddChild(source);
            res.Root.Data = source.Root.Data;
            return res;
        }
        public static ITree<T> NewTree<T>() => NodeTree<T>.NewTree();

        /// <summary>
        /// Returns a cold observable. Each subscription runs a full synchronous DFS inside the
        /// subscribe call, pushing every node through OnNext and then OnCompleted, and forwarding
        /// any exception to OnError. The disposable it returns does nothing, so the token is the
        /// only way to stop a walk. A cancelled walk still ends with OnCompleted.
        /// </summary>
        public static IObservable<INode<T>> CreateTreeReader<T>(ITree<T> tree, CancellationToken token)
        {
            return Observable.Create<INode<T>>((IObserver<INode<T>> obs) =>
            {
                try
                {
                    DFS(tree.Root, p => true, obs.OnNext, token);
                    obs.OnCompleted();
                }
                catch (Exception e)
                {
                    obs.OnError(e);
                }
                return () => { };
            });
        }
        /// <summary>
        /// Walks source (old) and target (new) in parallel. Each source child is matched to a
        /// target direct child by keyComparer on Data. A matched pair whose contents differ under
        /// contentComparer gets update, and every matched pair is recursed into. An unmatched
        /// source child is copied whole into target through copy. Target children with no source
        /// counterpart are left untouched.
        /// </summary>
        public static void Merge4<T>(this INode<T> source, INode<T> target, Func<T, T, bool> keyComparer, Func<T, T, bool> contentComparer, Action<INode<T>, INode<T>> update, Func<T, T> copy)
        {//old, new
            foreach (var c in source.Children)
            {
                // A new comparer is built for each child. Matching takes the first target child
                // whose data is key-equal, scanning linearly.
                var targetChild = FindDirectChildNodeOrDefault(target, c, new NodeDataDefaultEqualityComparer<T>(keyComparer));
                if (targetChild != null)
                {
                    if (!contentComparer(c.Data, targetChild.Data)) update(c, targetChild);
                    Merge4(c, targetChild, keyComparer, contentComparer, update, copy);
                }
                else
                {                    
                    AddChildWithChildren(target, c, copy);
                }            
            }
        }
        /// <summary>
        /// Deep-copies child's subtree under target in pre-order. Each Data value goes through
        /// copy, and the node returned by AddChild becomes the parent for the next level.
        /// </summary>
        static void AddChildWithChildren<T>(INode<T> target, INode<T> child, Func<T, T> copy)
        {
            var t = target.AddChild(copy(child.Data));
            foreach (var c in child.Children) AddChildWithChildren(t, c, copy);
        }


        /*Node Selectors*/
        public static IEnumerable<INode<T>> EnumParents<T>(this INode<T> node)
        {
            // Yields ancestors from the nearest parent up to the root, without the node itself. A
            // null node gives an empty sequence.
            if (node is null) yield break;
            var p = node.Parent;
            while (p is object)
            {
                yield return p;
                p = p.Parent;
            }
        }
        public static IEnumerable<INode<T>> EnumNodeAndParents<T>(this INode<T> node)
        {
            // The node is yielded first even when it is null. In that case nothing follows,
            // because EnumParents yields nothing for null.
            yield return node;
            foreach (var x in EnumParents(node))
                yield return x;
        }
        public static IEnumerable<INode<T>> EnumDirectChildren<T>(this INode<T> node)
        {
            if (node is null) yield break;
            // Lists direct children by following the first Child and then each Next link, in
            // stored order.
            var c = node.Child;
            while (c is object)
            {
                yield return c;
                c = c.Next;
            }
        }
        public static IEnumerable<INode<T>> EnumNodeAndAllChildren<T>(this INode<T> node)
        {            
            // Adds the node ahead of its pre-order descendants. A null node yields nothing.
            if (node is null) yield break;
            yield return node;
            foreach (var x in EnumAllChildren(node))
                yield return x;
        }
        /// <summary>
        /// Yields the node's descendants in pre-order using only the Child, Next and Parent links,
        /// with no stack. The walk goes down to the first child when one exists, otherwise to the
        /// next sibling, otherwise up until some ancestor has a Next sibling. For node N with
        /// children A and B, where A has child C, it yields A, C, B.
        /// </summary>
        public static IEnumerable<INode<T>> EnumAllChildren<T>(this INode<T> node)
        {
            if (node is null) yield break;
            var c = node;
            while (true)
            {
                if (c.Child != null)
                {
                    c = c.Child;
                    yield return c;
                    continue;
                }
                // Returning to the start node means it has no children left. This stops a leaf
                // start from yielding anything and keeps the walk off N's own siblings.
                if (c == node) yield break;
                if (c.Next != null)
                {
                    c = c.Next;
                    yield return c;
                    continue;
                }
                c = c.Parent;
                // The climb stops at the tree root, whose Parent is null, as well as at the start
                // node.
                while (c?.Parent != null)
                {
                    // Reaching the start node while climbing means its subtree is finished, so its
                    // own Next must not be followed.
                    if (c == node) yield break;
                    if (c.Next != null)
                    {
                        c = c.Next;
                        yield return c;
                        break;
                    }
                    c = c.Parent;
                    if (c == null) yield break;
                }
                // If the climb reached the tree root without finding a sibling, every descendant
                // has been yielded.
                if (c?.Parent == null) yield break;
            }
        }

        /// <summary>
        /// Compares two subtrees by stepping through both pre-order descendant sequences in
        /// lockstep. The result is true only if the sequences have the same length and every pair's
        /// Data is equal under comparer. Shape matters only through that order. N with child A,
        /// where A has child B, and M with children A and B both give A, B and compare equal.
        /// </summary>
        public static bool CompareAllChildren<T>(this INode<T> node, INode<T> other, IEqualityComparer<T> comparer)
        {
            using (var thisIterator = node.EnumAllChildren().GetEnumerator())
            using (var otherIterator = other.EnumAllChildren().GetEnumerator())
            {
                var equals = true; //default true, because nodes and other might beleafs
                while (true)
                { 
                    var thisNext = thisIterator.MoveNext();
                    var otherNext = otherIterator.MoveNext();
                    if (!thisNext && !otherNext) break;
                    // One sequence ended before the other, so the counts differ.
                    if(thisNext != otherNext)
                    {
                        equals = false;
                        break;
                    }
                    if(!comparer.Equals(thisIterator.Current.Data, otherIterator.Current.Data))
                    {
                        equals = false;
                        break;
                    }                    
                }
                return equals;
            }
        }

        /// <summary>
        /// Yields the Data of each descendant, in the same pre-order as EnumAllChildren.
        /// </summary>
        public static IEnumerable<T> EnumAllChildrenData<T>(this INode<T> node)
        {
            var i = EnumAllChildren(node).GetEnumerator();
            while (i.MoveNext()) yield return i.Current.Data;
        }


        /// <summary>
        /// Returns the path from the root down to this node. Reverse buffers the ancestor chain
        /// before anything is yielded.
        /// </summary>
        public static IEnumerable<INode<T>> GetBranchN<T>(this INode<T> node)
        {
            foreach (var x in EnumNodeAndParents(node).Reverse()) yield return x;
        }
        public static IEnumerable<T> GetBranch<T>(this INode<T> node)
        {
            return node.GetBranchN().Select(x => x.Data);
        }

        /// <summary>
        /// Attaches every item whose parent id equals root_id under node, then recurses with that
        /// item's id. For items (1, parent 0), (2, parent 1) and (3, parent 1) with root_id 0, node
        /// gets child 1, and 1 gets children 2 and 3. Nothing is added until the returned sequence
        /// is enumerated. That sequence produces no elements, because only the recursive results
        /// are yielded.
        /// </summary>
        public static IEnumerable<T> GenerateTree<T, K>(this IEnumerable<T> collection, Func<T, K> id_selector, Func<T, K> parent_id_selector, K root_id, INode<T> node)
        {
            foreach (var c in collection.Where(x => parent_id_selector(x).Equals(root_id)))
            {
                var childnode = node.AddChild(c);
                foreach (var x in GenerateTree(collection, id_selector, parent_id_selector, id_selector(c), childnode))
                    yield return x;
            }
        }

        /// <summary>
        /// The cast to RootObject exposes the tree-wide index from Data to every node holding it. A
        /// tree whose root is a different INode implementation makes the cast throw.
        /// </summary>
        public static IDictionary<T, HashSet<INode<T>>> GetTreeDict<T>(this INode<T> node)
        {
            return ((NodeTree<T>.RootObject)node.Tree.Root).Dict;
        }
        /// <summary>
        /// Returns the comparer that decides which Data values share an entry in that tree-wide
        /// index.
        /// </summary>
        public static IEqualityComparer<T> GetTreeDictComparer<T>(this INode<T> node)
        {
            return ((NodeTree<T>.RootObject)node.Tree.Root).Dict.Comparer;
        }
        public static IDictionary<T, HashSet<INode<T>>> GetTreeDict<T>(this ITree<T> tree)
        {
            return tree.Root.GetTreeDict();
        }
        public static INode<T> GetTreeDictFirstNode<T>(this INode<T> node, T data)
        {
            // Uses the indexer and First without checks, unlike the OrDefault variant. A missing
            // key or an empty node set therefore fails instead of returning null.
            return node.GetTreeDict()[data].First();
        }
        public static INode<T> GetTreeDictFirstNode<T>(this ITree<T> tree, T data)
        {
            return tree.Root.GetTreeDictFirstNode(data);
        }
        public static INode<T> GetTreeDictFirstOrDefaultNode<T>(this INode<T> node, T data)
        {
            // Looks the key up twice and returns null when the index has no entry for data.
            if (node.GetTreeDict().ContainsKey(data)) return node.GetTreeDict()[data].FirstOrDefault();
            return null;
        }
        public static INode<T> GetTreeDictFirstOrDefaultNode<T>(this ITree<T> tree, T data)
        {
            return tree.Root.GetTreeDictFirstOrDefaultNode(data);
        }
        /// <summary>
        /// Looks data up in this node's own Dict. The result is the single node stored under that
        /// key, or null.
        /// </summary>
        public static INode<T> GetDirectChildNodeOrDefaultByRef<T>(this INode<T> node, T data)
        {
            if (node.Dict.ContainsKey(data)) return node.Dict[data];
            return null;
        }

        /// <summary>
        /// Uses the identity projection, so the branch tree holds the same Data values.
        /// </summary>
        public static ITree<T> GenerateBranchTree<T>(this INode<T> node)
        {
            return node.GenerateBranchTree(t => t);
        }

        /// <summary>
        /// Builds a single-chain tree from the path root→…→node. The topmost ancestor's projected
        /// data becomes the root, and each later path element is added as the only child of the
        /// previous one. The branch R, A, N gives R→A→N.
        /// </summary>
        public static ITree<R> GenerateBranchTree0<T, R>(this INode<T> node, Func<T, R> proj)
        {
            var result = NodeTree<R>.NewTree();
            var current = result.Root;
            var list = node.EnumNodeAndParents().Reverse().ToList();
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0) result.Root.Data = proj(list[i].Data);
                else
                {
                    current = current.AddChild(proj(list[i].Data));
                }
            }
            return result;
        }
        /// <summary>
        /// Gives the same chain as GenerateBranchTree0, driven by GetBranch data instead of an
        /// index loop. The first element fills the existing root rather than being added as a
        /// child.
        /// </summary>
        public static ITree<R> GenerateBranchTree<T, R>(this INode<T> node, Func<T, R> proj)
        {
            var result = NodeTree<R>.NewTree();
            var current = result.Root;
            var isRoot = true;
            foreach (var n in node.GetBranch())
            {
                if (isRoot)
                {
                    result.Root.Data = proj(n);
                    isRoot = false;
                }
                else
                {
                    current = current.AddChild(proj(n));
                }
            }
            return result;
           
        }
        /// <summary>
        /// Adapts a data-only projection to the node-based overload below.
        /// </summary>
        public static ITree<R> Translate<T, R>(this ITree<T> source, Func<T, R> proj)
        {
            return source.Translate(n => proj(n.Data));
        }
        public static ITree<R> Translate<T, R>(this ITree<T> source, Func<INode<T>, R> proj)
        {
            var res = NodeTree<R>.NewTree();
            // proj is not called when the source root has no data, so the new root keeps its
            // default Data in that case.
            if (source.Root.Data is object)//important!
            {
                res.Root.Data = proj(source.Root);
            }
            // The checked state is copied silently onto the new root. TranslateEnumerator then
            // builds the rest of the projected tree under res.Root.
            res.Root.SetIsCheckedSilently(source.Root.IsChecked);
            var v = new TranslateEnumerator<T, R>(source, res.Root, proj);
            v.Run();
            return res;
        }

        /// <summary>
        /// Merges source nodes into target's direct children, matching them by comparer. A match
        /// gets onUpdateOldNew(existing, source) and its children are merged recursively. A source
        /// node with no match is added with the same Data, reported to onAdd, and has its own
        /// children merged, so whole subtrees come across. Target children absent from the source
        /// stay. Returns target so calls can be chained.
        /// </summary>
        public static INode<T> MergeWith<T>(this INode<T> target, IEnumerable<INode<T>> sourceNodes, IEqualityComparer<INode<T>> comparer, Action<INode<T>, INode<T>> onUpdateOldNew, Action<INode<T>> onAdd, Predicate<INode<T>> predicate)
        {
            foreach (var n in sourceNodes)
            {
                var dn = target.FindDirectChildNodeOrDefault(n, comparer);
                if (dn == null)
                {
                    // Impl(p, q) is !p || q, so a null predicate admits every node. Otherwise only
                    // nodes the predicate accepts are added, and a rejected node's whole subtree
                    // is skipped.
                    if (Impl(() => predicate != null, () => predicate(n)))
                    {
                        var newtarget = target.AddChild(n.Data);
                        onAdd?.Invoke(newtarget);
                        newtarget.MergeWith(n.Children, comparer, onUpdateOldNew, onAdd, predicate);
                    }

                }
                else
                {
                    onUpdateOldNew(dn, n);
                    dn.MergeWith(n.Children, comparer, onUpdateOldNew, onAdd, predicate);
                }
            }
            return target;
        }
        /// <summary>
        /// Merges a tree of foreign type S into target. compare matches target Data against source
        /// items, and conv builds T for new nodes. walk sees each source item this method recurses
        /// into, starting with source itself. Items rejected by the predicate are never walked.
        /// </summary>
        public static INode<T> MergeWith<T, S>(this INode<T> target, S source, Func<S, IEnumerable<S>> getChildren, Func<T, S, bool> compare, Func<S, T> conv, Action<INode<T>> onAdd, Action<INode<T>, S> onUpdateOldNew, Predicate<S> predicate, Action<S> walk)
        {
            walk?.Invoke(source);
            foreach (var n in getChildren(source))
            {
                INode<T> dn = null;
                // The first target child that compare accepts wins, found by a linear scan over
                // the children.
                foreach (var t in target.Children)
                {
                    if (compare(t.Data, n))
                    {//compare source data with data nodes in target
                        dn = t;
                        break;
                    }
                }

                if (dn == null)
                {
                    if (Impl(() => predicate != null, () => predicate(n)))
                    {
                        var newtarget = target.AddChild(conv(n));
                        onAdd?.Invoke(newtarget);
                        newtarget.MergeWith(n, getChildren, compare, conv, onAdd, onUpdateOldNew, predicate, walk);
                    }

                }
                else
                {
                    onUpdateOldNew(dn, n);
                    dn.MergeWith(n, getChildren, compare, conv, onAdd, onUpdateOldNew, predicate, walk);
                }
            }
            return target;
        }
        /// <summary>
        /// Collects target nodes with no counterpart among the corresponding source item's
        /// children. Matched pairs are searched recursively, but an unmatched node's descendants
        /// are not listed.
        /// </summary>
        public static void FindNotInSource<T, S>(this INode<T> target, S source, Func<S, IEnumerable<S>> getChildren, Func<T, S, bool> compare, List<INode<T>> notInSource)
        {
            foreach (var n in target.Children)
            {
                // getChildren is called again for every target child, and the first source child
                // that compare accepts becomes the counterpart.
                var found = getChildren(source).FirstOrDefault(x => compare(n.Data, x));
                if(found == null)
                {
                    notInSource.Add(n);
                } else
                {
                    FindNotInSource(n, found, getChildren, compare, notInSource);
                }
            }
        }
        /// <summary>
        /// Works like FindNotInSource, but an unmatched node is listed together with all its
        /// descendants. An unmatched X with child Y adds X, then Y.
        /// </summary>
        public static void FindNotInSource2<T, S>(this INode<T> target, S source, Func<S, IEnumerable<S>> getChildren, Func<T, S, bool> compare, List<INode<T>> notInSource)
        {
            foreach (var n in target.Children)
            {
                var found = getChildren(source).FirstOrDefault(x => compare(n.Data, x));
                if (found == null)
                {
                    notInSource.Add(n);
                    // Descendants are added in EnumAllChildren pre-order, directly after their
                    // unmatched ancestor.
                    notInSource.AddRange(n.EnumAllChildren());

                }
                else
                {
                    FindNotInSource2(n, found, getChildren, compare, notInSource);
                }
            }
        }

        /*
           Old==New (1, 1)
           Old=null, New!=null (NO-LEAF!) (null, 1)
           New=null, old!null (1, null)
        */

        public static void MergeWith2<T>(this INode<T> target,
            IEnumerable<INode<T>> sourceNodes, IEqualityComparer<INode<T>> comparer,
            Action<INode<T>, INode<T>> updateOldNew,
            Action<INode<T>, ITree<T>> addSubtree,
            Predicate<INode<T>> predicate)
        {
            // Matches like MergeWith. The difference is that an unmatched source node is not
            // rebuilt node by node: addSubtree receives the target parent and n.Copy(), and no
            // recursion follows for that node.
            foreach (var n in sourceNodes)
            {
                var dn = target.FindDirectChildNodeOrDefault(n, comparer);
                if (dn == null)
                {
                    if (Impl(() => predicate != null, () => predicate(n)))
                    {
                        addSubtree(target, n.Copy());
                    }
                }
                else
                {
                    updateOldNew(dn, n);
                    dn.MergeWith2(n.Children, comparer, updateOldNew, addSubtree, predicate);
                }
            }
        }
        /// <summary>
        /// Matches by data key through each target node's Dict, not by a node comparer. Otherwise
        /// it follows MergeWith: update and recurse on a match, and add, report and recurse
        /// otherwise.
        /// </summary>
        public static INode<T> MergeWith3<T>(this INode<T> target,
           IEnumerable<INode<T>> sourceNodes,
           Action<INode<T>, INode<T>> onUpdateOldNew,
           Action<INode<T>> onAdd,
           Predicate<INode<T>> predicate)
        {
            foreach (var n in sourceNodes)
            {
                // The Dict lookup returns the child stored under n.Data, or null, in place of a
                // linear comparer scan.
                var dn = target.FindDirectChildNodeOrDefault(n.Data);
                if (dn == null)
                {
                    if (Impl(() => predicate != null, () => predicate(n)))
                    {
                        var newtarget = target.AddChild(n.Data);
                        onAdd?.Invoke(newtarget);
                        newtarget.MergeWith3(n.Children, onUpdateOldNew, onAdd, predicate);
                    }

                }
                else
                {
                    onUpdateOldNew(dn, n);
                    dn.MergeWith3(n.Children, onUpdateOldNew, onAdd, predicate);
                }
            }
            return target;
        }

        //Single
        public static INode<T> MergeWith<T>(this INode<T> target, INode<T> source, IEqualityComparer<INode<T>> comparer, Action<INode<T>, INode<T>> onUpdateOldNew, Action<INode<T>> onAdd, Predicate<INode<T>> predicate)
        {
            // Source is matched against target's direct children, not against target itself, so
            // target acts as the parent under which source is found or added.
            return target.MergeWith(new[] { source }, comparer, onUpdateOldNew, onAdd, predicate); 
        }
        public static INode<T> MergeWithChildren<T>(this INode<T> target, INode<T> source, IEqualityComparer<INode<T>> comparer, Action<INode<T>, INode<T>> onUpdateOldNew, Action<INode<T>> onAdd, Predicate<INode<T>> predicate)
        {
            // Source's children are merged into target's children, so here target stands for
            // source itself.
            return target.MergeWith(source.Children, comparer, onUpdateOldNew, onAdd, predicate);
        }
        public static void MergeWithChildren2<T>(this INode<T> target, INode<T> source, IEqualityComparer<INode<T>> comparer, Action<INode<T>, INode<T>> updateOldNew, Action<INode<T>, ITree<T>> addSubtree, Predicate<INode<T>> predicate)
        {
            // Like MergeWithChildren, but unmatched source subtrees are handed to addSubtree as
            // copies.
            target.MergeWith2(source.Children, comparer, updateOldNew, addSubtree, predicate);
        }
        public static INode<T> MergeWithChildren3<T>(this INode<T> target, INode<T> source, Action<INode<T>, INode<T>> onUpdateOldNew, Action<INode<T>> onAdd, Predicate<INode<T>> predicate)
        {
            // Like MergeWithChildren, but matching goes by data key through Dict.
            return target.MergeWith3(source.Children, onUpdateOldNew, onAdd, predicate);
        }
        /// <summary>
        /// Scans the children in order and returns the first that comparer considers equal to
        /// dataNode, or null.
        /// </summary>
        static INode<T> FindDirectChildNodeOrDefault<T>(this INode<T> node, INode<T> dataNode, IEqualityComparer<INode<T>> comparer)
        {
            foreach (var n in node.Children)
                if (comparer.Equals(n, dataNode)) return n;
            return null;
        }
        /// <summary>
        /// Looks data up in node's Dict, returning the stored child or null.
        /// </summary>
        static INode<T> FindDirectChildNodeOrDefault<T>(this INode<T> node, T data)
        {
            if (node.Dict.ContainsKey(data)) return node.Dict[data];
            return null;            
        }
        public static void Truncate<T>(this ITree<T> source, Predicate<INode<T>> whatToRemove)
        {//not thread safe == use only on clone

            // TruncateEnumerator receives the tree and the removal predicate and performs the
            // removal when Run is called.
            new TruncateEnumerator<T>(source, whatToRemove).Run();
        }
        public static void Truncate<T>(this ITree<T> source, int maxDepthInclusive = -1)
        {
            // A negative limit, including the default of -1, leaves the tree unchanged. With
            // maxDepthInclusive 2, nodes whose Depth is 3 or more match the removal predicate.
            if (maxDepthInclusive < 0) return;
            source.Truncate(x => x.Depth > maxDepthInclusive);
        }

        /// <summary>
        /// Creates an XmlDocument with a "TN" root element, lets XmlSerializer&lt;T&gt; write the
        /// tree into that element, and converts the document to a string through Xml_Helper.
        /// </summary>
        public static string ToXmlStr<T>(this ITree<T> tree) where T : ISerializeXml
        {
            var xmlDoc = new XmlDocument();
            var rootXml = xmlDoc.CreateElement("TN");
            xmlDoc.AppendChild(rootXml);
            var xmlSer = new XmlSerializer<T>(tree);
            xmlSer.SerializeXml(rootXml);
            //serialize
            return Xml_Helper.SerializeXml(xmlDoc);
        }
        /// <summary>
        /// The document's first child is treated as the tree's root element. f turns stored strings
        /// back into T while XmlSerializer&lt;T&gt; rebuilds the tree.
        /// </summary>
        public static ITree<T> FromXmlStr<T>(string xml, Func<string, T> f) where T : ISerializeXml
        {
            var xmlRoot = Xml_Helper.LoadXmlDocum(xml).FirstChild;
            var xmlSer = new XmlSerializer<T>(f);
            xmlSer.DeserializeXml(xmlRoot);
            var tree = xmlSer.Tree;
            //deserialize
            return tree;
        }

        /// <summary>
        /// Builds a tree from (id, data, parent id) rows in a single pass. The root must come first
        /// and every parent must come before its children. A row whose parent id is null according
        /// to isNullId becomes the root, and a second such row throws. Otherwise the parent is
        /// found by comparing getId of node data with comparer. Rows (1,a,null), (2,b,1), (3,c,2)
        /// give a→b→c.
        /// </summary>
        public static ITree<T> FromTable<T, TK>(IEnumerable<(TK Id, T, TK Parent)> items, Func<T, TK> getId, Predicate<TK> isNullId, IEqualityComparer<TK> comparer)
        {
            var t = NodeTree<T>.NewTree();
            foreach(var i in items)
            {
                if(isNullId(i.Parent))
                {
                    // A second root row throws InvalidOperationException.
                    if (t.Root.Data is null)
                    {
                        t.Root.Data = i.Item2;
                    } else
                    {
                        throw new InvalidOperationException();
                    }
                } else if(comparer.Equals(getId(t.Root.Data), i.Parent))
                {
                    t.Root.AddChild(i.Item2);
                } else
                {
                    // Find searches the tree for a node whose data id matches the row's parent id.
                    // If none matches, the parent has not been added yet and the row is rejected.
                    var dn = t.Find(x => comparer.Equals(getId(x), i.Parent));
                    if(dn == null)
                    {
                        throw new InvalidOperationException();
                    }
                    dn.AddChild(i.Item2);
                }
            }
            return t;
        }
        /// <summary>
        /// Yields lazily. The root row comes first, with nullIdF() as its parent id. Each node from
        /// Root.AllChildren follows with getId of its parent's data.
        /// </summary>
        public static IEnumerable <(TK Id, T, TK Parent)> ToTable<T, TK>(ITree<T> tree, Func<T, TK> getId, Func<TK> nullIdF)
        {
            yield return (getId(tree.Root.Data), tree.Root.Data, nullIdF());
            foreach(var t in tree.Root.AllChildren.Nodes)
            {
                yield return (getId(t.Data), t.Data, getId(t.Parent.Data));
            }

        }
    }
}
