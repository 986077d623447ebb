/*
 * Tree control for incident view models that best-fits its columns after each tree load.
 * OnApplyTemplate caches the TreeListView named "view" from the template. SetTree stores the tree,
 * loads it through the base class without cancellation and then calls BestFitColumns, which runs
 * the fit through the tree's ExecuteAction.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;

namespace GALVETIX.Watch.WidgetFactory.Controls.IM.Tree
{
    public class IncidentTreeControl:XTreeControlGen<IncidentTreeViewItemViewModel>
    {
        private TreeListView m_view;
        private ITree<IncidentTreeViewItemViewModel> m_tree;
        private ScrollBar m_bar;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_view = this.Template.FindName("view", this) as TreeListView;
        }

        public async Task SetTree(ITree<IncidentTreeViewItemViewModel> tree, Predicate<INode<IncidentTreeViewItemViewModel>> filter, INode<IncidentTreeViewItemViewModel> selectedNode)
        {
            m_tree = tree;
            await base.SetTree(tree, null, filter, CancellationToken.None, false, false, selectedNode);
            BestFitColumns();
        }

        public void BestFitColumns()
        {
            // Does nothing when no tree has been set or the template has no "view" element, for
            // example before OnApplyTemplate has run.
            m_tree?.ExecuteAction(x =>
            {
                m_view?.BestFitColumns();
            }, false);
        }
    }
}
