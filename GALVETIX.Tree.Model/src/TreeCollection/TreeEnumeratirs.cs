/*
 * Two single-use tree walkers built on the base node enumerator, each stepping depth-first from
 * Root through Child, Next and Parent links. TruncateEnumerator queues nodes that match a
 * predicate, skips their descendants, and removes the queued nodes only after the walk ends.
 * TranslateEnumerator mirrors the walk on a target node, adding a projected copy of each visited
 * descendant so the target takes the same shape. Run drives either walk to its end.
 */
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using System;

namespace GALVETIX.Tree.Model.TreeCollection
{
    /// <summary>
    /// Truncate nodes collection by predicate.
    /// Then 'Sub' version of Tree modifier
    /// If parent node matches predicate, its child nodes will exclude from enumerator.
    /// Even if them is match
    /// /// </summary>
    public class TruncateEnumerator<T> : BaseNodesEnumerableCollection<T>
    {
        private readonly ITree<T> m_source;
        private readonly Predicate<INode<T>> m_predicate;
        private bool m_locked;
        //Contain nodes those need to be remove at the end off enumerating
        private readonly System.Collections.Generic.List<INode<T>> m_toRemove = new System.Collections.Generic.List<INode<T>>();

        /// <summary>
        /// The cast throws InvalidCastException for any source that is not a NodeTree&lt;T&gt;.
        /// </summary>
        public TruncateEnumerator(ITree<T> source, Predicate<INode<T>> predicate) : base((NodeTree<T>)source)
        {
            m_source = source;
            m_predicate = predicate;
        }

        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new TruncateEnumerator<T>(m_source, m_predicate);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (CurrentNode == Root)
                {
                    if (m_predicate(CurrentNode))
                    {
                        // A matching Root queues its direct children rather than itself, and the
                        // walk ends here.
                        m_toRemove.AddRange(CurrentNode.Children);
                        return false;
                    }
                    if (CurrentNode.Child != null)
                    {
                        CurrentNode = CurrentNode.Child;
                        return true;
                    }
                    return false;
                }
                // A matching node is queued and its subtree is never entered, so descendants of a
                // match are never tested against the predicate.
                if (m_predicate(CurrentNode))
                {
                    m_toRemove.Add(CurrentNode);

                    if (CurrentNode.Next != null)
                    {
                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    while (CurrentNode.Parent != null)
                    {
                        if (CurrentNode == Root)
                            break;

                        if (CurrentNode.Next != null)
                        {
                            CurrentNode = CurrentNode.Next;
                            return true;
                        }
                        CurrentNode = CurrentNode.Parent;
                    }
                }
                else
                {
                    if (CurrentNode.Child != null)
                    {
                        CurrentNode = CurrentNode.Child;
                        return true;
                    }
                    // Climbs until an ancestor with a next sibling is found; reaching Root ends
                    // the walk, so nothing outside Root's subtree is visited.
                    while (CurrentNode.Parent != null)
                    {
                        if (CurrentNode == Root)
                            break;

                        if (CurrentNode.Next != null)
                        {
                            CurrentNode = CurrentNode.Next;
                            return true;
                        }
                        CurrentNode = CurrentNode.Parent;
                    }
                }
            }
            AfterLast = true;
            return false;
        }

        public void Run()
        {
            // A second Run on the same instance throws InvalidOperationException; CreateCopy gives
            // a new instance with an empty removal list.
            if (!m_locked)
                m_locked = true;
            else
                throw new InvalidOperationException();

            do { } while (MoveNext());
            // Removal waits until the walk has finished, so the Child, Next and Parent links that
            // MoveNext follows stay as they were during the walk.
            foreach (var item in m_toRemove)
            {
                item.Remove();
            }
        }
    }


    /// <summary>
    /// Transfer one node tree to another node tree
    /// Targert tree should be empty
    /// For 'sub' methods
    /// /// </summary>
    public class TranslateEnumerator<T, R> : BaseNodesEnumerableCollection<T>
    {
        private readonly ITree<T> m_source;
        /// <summary>
        /// Moves in step with CurrentNode and always sits on the target node that mirrors it; the
        /// node passed in mirrors Root, which itself is not copied.
        /// </summary>
        private INode<R> m_target;
        private readonly Func<INode<T>, R> m_proj;
        private bool m_locked;

        public TranslateEnumerator(ITree<T> source, INode<R> target, Func<INode<T>, R> proj) : base((NodeTree<T>)source)
        {
            m_source = source;
            m_target = target;
            m_proj = proj;
        }

        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new TranslateEnumerator<T, R>(m_source, m_target, m_proj);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (CurrentNode.Child != null)
                {
                    // After adding the projected child, m_target.Child is taken to be that new
                    // node, which holds when the target starts empty.
                    m_target.AddChild(m_proj(CurrentNode.Child))
                        .SetIsCheckedSilently(CurrentNode.Child.IsChecked);
                    CurrentNode = CurrentNode.Child;
                    m_target = m_target.Child;
                    return true;
                }
                while (CurrentNode.Parent != null)
                {
                    if (CurrentNode == Root)
                        break;

                    if (CurrentNode.Next != null)
                    {
                        // The new sibling is added under the mirror's parent and m_target.Next is
                        // taken to be it. Example: Root with children A (which has child A1) and B
                        // adds A, then A1 under A, climbs from A1 to A, then adds B beside A.
                        m_target.Parent.AddChild(m_proj(CurrentNode.Next))
                            .SetIsCheckedSilently(CurrentNode.Next.IsChecked);
                        CurrentNode = CurrentNode.Next;
                        m_target = m_target.Next;
                        return true;
                    }
                    CurrentNode = CurrentNode.Parent;
                    m_target = m_target.Parent;
                }
            }
            AfterLast = true;
            return false;
        }

        public void Run()
        {
            if (!m_locked)
                m_locked = true;
            else
                throw new InvalidOperationException();

            do { } while (MoveNext());
        }
    }
}
