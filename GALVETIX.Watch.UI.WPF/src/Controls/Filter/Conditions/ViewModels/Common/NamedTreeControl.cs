/*
 * A tree control for named items that fits its column widths to their content once a tree is
 * loaded. OnApplyTemplate captures the template part named "view". SetTree stores the tree and
 * awaits the base load before best-fitting, so the column sizing measures rows that are already in
 * place.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common
{
    public class NamedTreeControl: Tree.WPF.XTreeControlGen<NamedTreeViewItemViewModel>
    {
        #region Control template

        private TreeListView m_view;
        private ITree<NamedTreeViewItemViewModel> m_tree;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_view = Template.FindName("view", this) as TreeListView;
        }

        public async Task SetTree(ITree<NamedTreeViewItemViewModel> tree)
        {
            m_tree = tree;
            await base.SetTree(tree);
            BestFitColumns();
        }

        #endregion
        
        /// <summary>
        /// Рассчитать оптимальную ширину колонок в дереве
        /// </summary>
        public void BestFitColumns()
        {
            // The fit runs through the tree's ExecuteAction. With no tree set yet, or no "view"
            // part found, nothing is sized.
            m_tree?.ExecuteAction(x =>
            {
                m_view?.BestFitColumns();
            });
        }
    }
}
