/*
 * Copies the nodes of a source tree that pass a predicate into a target tree while walking the
 * source depth first. Each passing node's data is added under the target copy of its nearest
 * passing ancestor, so failing nodes are dropped but their passing descendants move up a level.
 * m_currentNode remembers the last copy added, and FindNextNode climbs from it to the right
 * parent. Run drives the walk to the end, and both trees must be NodeTree<T> instances or the
 * casts throw.
 */
using System;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.WPF
{
    public class AddingPredicateEnumerator<T> : BaseNodesEnumerableCollection<T>
    {
        private readonly ITree<T> m_target;
        private readonly ITree<T> m_source;

        private readonly Predicate<INode<T>> m_predicate;
        private INode<T> m_currentNode;

        public AddingPredicateEnumerator(ITree<T> target, ITree<T> source, Predicate<INode<T>> predicate) : base((NodeTree<T>)source)
        {
            if (predicate == null)
                throw new ArgumentNullException("predicate");

            this.m_source = source;

            m_predicate = predicate;
            m_target = target;

            // Starting at the target root lets FindNextNode return the root for top-level copies.
            m_currentNode = (NodeTree<T>)m_target;
        }

        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new AddingPredicateEnumerator<T>(m_target, m_source, m_predicate);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (base.CurrentNode.Child != null)
                {
                    // A node that fails the predicate is still visited, so its children are still
                    // checked.
                    base.CurrentNode = base.CurrentNode.Child;
                    if (m_predicate(base.CurrentNode))
                    {
                        m_currentNode = FindNextNode().AddChild(base.CurrentNode.Data);
                        m_currentNode.IsExpanded = base.CurrentNode.IsExpanded;
                    }

                    return true;
                }

                // With no child, climb until an ancestor has a next sibling; reaching the root
                // ends the walk.
                while (base.CurrentNode != base.Root)
                {
                    if (base.CurrentNode.Next != null)
                    {
                        if (m_predicate(base.CurrentNode.Next))
                        {
                            // The new sibling's parent is the target copy of its nearest ancestor
                            // that passed the predicate, or the target root.
                            m_currentNode = FindNextNode().AddChild(base.CurrentNode.Next.Data);
                            m_currentNode.IsExpanded = base.CurrentNode.Next.IsExpanded;
                        }
                        base.CurrentNode = base.CurrentNode.Next;

                        return true;
                    }

                    base.CurrentNode = base.CurrentNode.Parent;
                }
            }

            base.AfterLast = true;
            return false;
        }

        /// <summary>
        /// Returns the target copy of the nearest ancestor of the node being added that passed the
        /// predicate, or the target root when none did.
        /// </summary>
        private INode<T> FindNextNode()
        {
            // Example: target at depth d, source path A (pass), B (fail), C (pass): for C one
            // passing ancestor gives d+1, the depth of A's copy.
            var depth = ((INode<T>)(NodeTree<T>)m_target).Depth;
            for (var node = base.CurrentNode.Parent; node != null && node != base.Root; node = node.Parent)
            {
                if (m_predicate(node))
                    depth++;
            }
            // In pre-order every copy added since that ancestor's copy lies below it, so climbing
            // from the last copy reaches it.
            var tempNode = m_currentNode;
            while (tempNode != null && tempNode.Depth != depth)
            {
                tempNode = tempNode.Parent;
            }
            return tempNode;
        }

        public void Run()
        {
            while (MoveNext())
            {
            }
        }
    }
}
