/*
 * Walks a NodeTree depth-first in pre-order through first-child and next-sibling links, and never
 * leaves the subtree under Root.
 */
using System;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator
{
    public class BasicEnumerator<T> : BaseNodesEnumerableCollection<T>
    {
        public BasicEnumerator(NodeTree<T> root)
            : base(root)
        {
        }

        /// <summary>
        /// The copy keeps only the root, not the cursor position.
        /// </summary>
        protected BasicEnumerator(BasicEnumerator<T> o)
            : base(o.Root)
        {
        }

        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new BasicEnumerator<T>(this);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                // Throws when the base reports success but no node has been set.
                if (CurrentNode == null)
                    throw new InvalidOperationException(nameof(CurrentNode));

                if (CurrentNode.Child != null)
                {
                    CurrentNode = CurrentNode.Child;
                    return true;
                }

                // With no child, the walk climbs until an ancestor has a next sibling. For root A
                // with children B (which has child C) and D, the steps after B are C, then D, and
                // the walk ends when the climb reaches A.
                while (CurrentNode.Parent != null)
                {
                    if (CurrentNode == Root)
                        break;

                    if (CurrentNode.Next != null)
                    {
                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    else
                    {
                        CurrentNode = CurrentNode.Parent;
                    }
                }
            }

            AfterLast = true;
            return false;
        }
    }
}
