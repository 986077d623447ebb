/*
 * Keeps a flat, SortIndex-ordered observable list of a tree's nodes in step with its Inserted and
 * CutDone events. Inserts go into sorted position unless the tree's DepthMax has changed; in that
 * case the list is rebuilt from all of the tree's nodes. Dispose unhooks the events.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVETIX.Tree.Model.TreeCollection;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree
{
    public class XTreeObservableCollection<T> : ObservableCollection<INode<T>>, IDisposable
    {
        private ITree<T> m_tree;
        /// <summary>
        /// The last DepthMax seen; a change in it triggers a full rebuild.
        /// </summary>
        private int m_depthMax;

        public XTreeObservableCollection(ITree<T> tree)
        {
            m_tree = tree;
            m_tree.Inserted += tree_Inserted;
            m_tree.CutDone += tree_CutDone;
            m_depthMax = m_tree.DepthMax;
        }

        /// <summary>
        /// The sender is the cut node. All its descendants and the node itself are removed here.
        /// </summary>
        private void tree_CutDone(object sender, EventArgs e)
        {
            var nodeparent = (INode<T>)sender;
            // Descendants are removed first, then the cut node itself.
            foreach (INode<T> childnode in nodeparent.AllChildren.Nodes)
            {
                Remove(childnode);
            }
            Remove(nodeparent);
        }

        private void tree_Inserted(object sender, NodeTreeInsertEventArgs<T> e)
        {
            InsertItem(e.Node.SortIndex, e.Node);
        }

        /// <summary>
        /// The index argument is not used; the position comes from SortIndex.
        /// </summary>
        protected override void InsertItem(int index, INode<T> item)
        {
            int newDepth = m_tree.DepthMax;
            if (newDepth != m_depthMax)
            {
                m_depthMax = newDepth;
                // Refresh stores the new depth first, so the InsertItem calls made during the
                // rebuild take the sorted path instead of looping.
                Refresh();
                return;
            }
            InsertSorted(item);
        }

        private void InsertSorted(INode<T> item)
        {
            int index = 0;
            for (; index < Items.Count; index++)
            {
                // Uses a strict comparison, so an item lands after any items with an equal
                // SortIndex. For example, inserting index 2 into 1,2,3 gives 1,2,2new,3.
                if (Items[index].SortIndex > item.SortIndex)
                    break;
            }
            base.InsertItem(index, item);
        }

        private void Refresh()
        {
            ClearItems();
            foreach (INode<T> node in m_tree.AllChildren.Nodes)
            {
                InsertItem(node.SortIndex, node);
            }
        }

        public void Dispose()
        {
            // Setting the field to null makes a second Dispose call do nothing.
            if (m_tree != null)
            {
                m_tree.Inserted -= tree_Inserted;
                m_tree.CutDone -= tree_CutDone;
                m_tree = null;
            }
        }
    }
}
