/*
 * Holds two report-tree helpers. One is a template selector that returns MyTemplate for every item
 * once it is set and otherwise falls back to the base selection. The other is an XTreeControlGen
 * of ReportItem that remembers the tree it shows and the TreeListView named "view" in its
 * template. SetTree loads the tree through the base without cancellation and then best-fits the
 * view's columns; BestFitColumns does nothing until both a tree and the view exist.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.Reports;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Common.Interfaces;
using System.Threading.Tasks;
using System;
using DevExpress.Xpf.TreeMap;
using GALVETIX.Watch.Objects;

namespace GALVETIX.Watch.WidgetFactory.Controls.Reports
{
       public class AnalyticsFirstColumnTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MyTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (MyTemplate != null)
            {
                return MyTemplate;
            }

            return base.SelectTemplate(item, container);
        }


    }  //  End class AnalyticsFirstColumnTemplateSelector


    public class AnalyticsTreeControl : XTreeControlGen<ReportItem>
    {
        private DevExpress.Xpf.Grid.TreeListView m_view;
        private ITree<ReportItem> m_tree;


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_view = Template.FindName("view", this) as DevExpress.Xpf.Grid.TreeListView;
        }

        public async Task SetTree(ITree<ReportItem> tree, Predicate<INode<ReportItem>> filter)
        {
            m_tree = tree;
            // The base call gets null as its second argument and false for both trailing flags;
            // best-fit runs only after this awaited load returns.
            await base.SetTree(tree, null, filter, System.Threading.CancellationToken.None, false, false);
            BestFitColumns();
        }

        public void BestFitColumns()
        {
            m_tree?.ExecuteAction(x => { m_view?.BestFitColumns(); }, false);

        }
    }  //  End class AnalyticsTreeControl
}  //  End namespace GALVETIX.Watch.WidgetFactory.Controls.Reports
