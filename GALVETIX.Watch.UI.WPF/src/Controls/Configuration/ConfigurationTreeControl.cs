/*
 * A tree list control for ConfigNode items. It keeps its own reference to the tree, hiding the
 * base Tree and SetTree, and sends expand and column-fit work through the tree's ExecuteAction.
 * SetTree saves the tree before loading it into the base control and fits the columns once loading
 * finishes.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Logger;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration
{
    /// <summary>
    /// Контрол дерева конфигурации
    /// </summary>
    public class ConfigurationTreeControl : XTreeControlGen<ConfigNode>
    {
        /// <summary>
        /// View дерева
        /// </summary>
        TreeListView m_view;

        /// <summary>
        /// Tree
        /// </summary>
        private ITree<ConfigNode> m_tree;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This is the template part named "view". If it is missing or is not a TreeListView,
            // the field is null and BestFitColumns does nothing.
            m_view = Template.FindName("view", this) as TreeListView;
        }

        /// <summary>
        /// Tree
        /// </summary>
        public new ITree<ConfigNode> Tree
        {
            get
            {
                return m_tree;
            }
        }
        

        public new async System.Threading.Tasks.Task SetTree(ITree<ConfigNode> tree, Predicate<INode<ConfigNode>> filter)
        {
            // The tree is saved before the await, so Tree, Expand and BestFitColumns can use it
            // while the base control is still loading.
            m_tree = tree;

            await base.SetTree(tree, null, filter, CancellationToken.None);

            BestFitColumns();
        }

        public void Expand(ConfigNode nodeToExpand, Action<ConfigurationTreeControl> post)
        {
            // If no tree has been set, nothing runs, including the post callback. Otherwise post
            // is called after the node is expanded.
            m_tree?.ExecuteAction(x =>
            {
                x.Expand(nodeToExpand, true);

                post?.Invoke(this);
            });
        }

        public void BestFitColumns()
        {
            m_tree?.ExecuteAction(x =>
            {
                m_view?.BestFitColumns();
            });
        }
    }
}
