/*
 * A tree control for object items whose first visible column is sized from a width the caller
 * passes in, not fitted to content. OnApplyTemplate finds the "view" part, then turns off auto
 * width and the horizontal scrollbar so the set width holds. SetTree awaits the sorted base load
 * first and sizes the column afterwards, so the columns exist by then.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common
{
    public class ObjectTreeControl: Tree.WPF.XTreeControlGen<ObjectTreeViewItemViewModel>
    {
        #region Control template

        private TreeListView m_view;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

             m_view = Template.FindName("view", this) as TreeListView;
             if (m_view != null)
             {
                 m_view.AutoWidth = false;
                 m_view.HorizontalScrollbarVisibility = ScrollBarVisibility.Disabled;
             }
        }

        public async Task SetTree(ITree<ObjectTreeViewItemViewModel> tree, int treeWidth, IComparer<ObjectTreeViewItemViewModel> sorter)
        {
            await base.SetTree(tree, sorter);
            SetTreeWidth(treeWidth);
        }

        #endregion

        public void SetTreeWidth(int treeWidth)
        {
            // Until the template has been applied there is no view, and the width request is
            // dropped without error.
            if (m_view == null)
                return;

            if (m_view.VisibleColumns != null && m_view.VisibleColumns.Count > 0)
            {
                // The first column gets the given width less 45; for example, treeWidth 300 gives
                // 255.
                m_view.VisibleColumns[0].Width = treeWidth - 45;
            }
        }
    }
}
