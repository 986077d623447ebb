/*
 * Merges a source tree into a target tree during a depth-first walk of the source, moving a second
 * cursor through the target in step. Each source node the walk reaches is matched by the comparer
 * among the direct children of the corresponding target node. A match is passed to the
 * old-then-new update callback, and a miss is added as a new child and listed in Added. The
 * optional selector maps the given target to the node that stands for the source root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator
{
    public class AddOrUpdateEnumerator<T> : BaseNodesEnumerableCollection<T>
    {
        private readonly INode<T> m_source;
        private INode<T> m_target;
        private readonly IEqualityComparer<INode<T>> m_comparer;
        private readonly Action<T, T> m_updateOldNew;
        private readonly Func<INode<T>, INode<T>> m_nodeSelector;
        private bool m_locked;
        private INode<T> m_merged;

        public List<INode<T>> Added { get; private set; } = new List<INode<T>>();

        /// <summary>
        /// The base constructor casts source to NodeTree&lt;T&gt;, so any other INode&lt;T&gt;
        /// implementation throws InvalidCastException here.
        /// </summary>
        public AddOrUpdateEnumerator(INode<T> source, INode<T> target,
            IEqualityComparer<INode<T>> comparer, Action<T, T> updateOldNew, Func<INode<T>, INode<T>> targetNodeSelector = null)
            : base((NodeTree<T>)source)
        {
            if (targetNodeSelector == null)
            {
                targetNodeSelector = (x) => x;
            }
            m_source = source;
            m_comparer = comparer;
            m_updateOldNew = updateOldNew;
            m_nodeSelector = targetNodeSelector;
            m_target = targetNodeSelector(target);
        }

        /// <summary>
        /// The copy starts with an empty Added list and is not locked, so Run can be called on it
        /// once.
        /// </summary>
        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new AddOrUpdateEnumerator<T>(m_source, m_target, m_comparer, m_updateOldNew, m_nodeSelector);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (CurrentNode.Child != null)
                {
                    // The child is merged before descending, so the node the target cursor moves
                    // to below exists in the target by now.
                    UpdateNode(m_target, CurrentNode.Child);
                    CurrentNode = CurrentNode.Child;
                    // The target cursor moves to the node just matched or added, keeping the two
                    // cursors in step so later merges go to the right parent.
                    m_target = m_merged;
                    return true;
                }

                // With no child, the walk climbs until an ancestor has a next sibling, and the
                // target cursor moves up in step. Reaching Root ends the walk, so nodes beside or
                // above Root are never merged.
                while (CurrentNode.Parent != null)
                {
                    if (CurrentNode == Root)
                        break;

                    if (CurrentNode.Next != null)
                    {
                        // A sibling shares the current node's parent, so it is merged under the
                        // parent of the target cursor.
                        UpdateNode(m_target.Parent, CurrentNode.Next);
                        CurrentNode = CurrentNode.Next;
                        m_target = m_merged;
                        return true;
                    }
                    else
                    {
                        CurrentNode = CurrentNode.Parent;
                        m_target = m_target.Parent;
                    }
                }
            }

            AfterLast = true;
            return false;
        }

        private void UpdateNode(INode<T> targetNode, INode<T> actualChild)
        {
            // Only direct children are searched, and the first one the comparer accepts wins.
            var node = targetNode.DirectChildren.Nodes.FirstOrDefault(x => m_comparer.Equals(x, actualChild));
            if (node != null)
                m_updateOldNew(node.Data, actualChild.Data);
            else
                Added.Add(node = targetNode.AddChild(actualChild.Data));
            m_merged = node;
        }

        public void Run()
        {
            // Run works once per instance; a second call throws InvalidOperationException, even
            // after the first call has finished.
            if (!m_locked)
                m_locked = true;
            else
                throw new InvalidOperationException();

            while (MoveNext()) { }
        }
    }
}
