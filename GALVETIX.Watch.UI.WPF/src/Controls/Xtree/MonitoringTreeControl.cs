/*
 * Tree control over monitoring objects whose commands panel switches its menu buttons to a
 * collapsed form when the panel is too narrow. Named template parts are picked up in
 * OnApplyTemplate. Setting CommandsPanelWidth then compares the panel's content width with that
 * value. When the collapsed state flips, it writes the new state into the Tag of each menu's first
 * item.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Grid.WPF;
using GALVETIX.Tree.WPF;
using GALVETIX.Tree.WPF.Utils;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree
{
    public class MonitoringTreeControl : XTreeControlGen<IMonitoringObject>
    {
        public static readonly DependencyProperty CommandsProperty =
            DependencyProperty.Register(nameof(Commands), typeof(ObservableCollection<UIElement>), typeof(MonitoringTreeControl), new PropertyMetadata(null));

        /// <summary>
        /// Width available to the commands. Each change runs SetPanelWidth, and the default 0 turns
        /// collapsing off.
        /// </summary>
        public static readonly DependencyProperty CommandsPanelWidthProperty =
            DependencyProperty.Register(nameof(CommandsPanelWidth), typeof(int), typeof(MonitoringTreeControl), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.None, SetPanelWidth));

        public MonitoringTreeControl()
        {
            ChildrenSelector = new ChildrenSelector();
            Commands = new ObservableCollection<UIElement>();
        }

        protected override void InitResources() => UiResourceLoader.InitDxControl(new UiResources(), this, new XtreeResources());

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_view = Template.FindName(@"view", this) as TreeListView;
            m_lastColumn = Template.FindName(@"lastColumn", this) as TreeListColumn;
            m_commandsPanel = Template.FindName("CommandsPanel", this) as CommonItemsControl;
        }

        public ObservableCollection<UIElement> Commands
        {
            get => (ObservableCollection<UIElement>) GetValue(CommandsProperty);
            set => SetValue(CommandsProperty, value);
        }

        public int CommandsPanelWidth
        {
            get => (int) GetValue(CommandsPanelWidthProperty);
            set => SetValue(CommandsPanelWidthProperty, value);
        }

        private static void SetPanelWidth(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MonitoringTreeControl mtc)
                return;
            mtc.m_commandsPanelWidth = (int) e.NewValue;
            mtc.CommandsBtnWidthNormolize();
        }

        private void CommandsBtnWidthNormolize()
        {
            // The content width is summed once from visible Controls: actual width, horizontal
            // margins, and 3 extra for each control that already has a width. While nothing is
            // laid out, the sum stays 0 and is retried on the next width change.
            if (m_commandsPanelMaxWidth <= 0 && m_commandsPanel != null)
            {
                foreach (UIElement item in m_commandsPanel.Items)
                {
                    if (item is Control ctrl && item.Visibility == Visibility.Visible)
                        m_commandsPanelMaxWidth += ctrl.ActualWidth + ctrl.Margin.Left + ctrl.Margin.Right + (ctrl.ActualWidth > 0 ? 1 : 0) * 3;
                }
            }

            // Returns when no width is set or the state would not change. Relational operators
            // bind before ==, so this reads (content > width) == current state. For example,
            // content 300 and width 250 give true, so only a currently expanded panel goes on.
            if (m_commandsPanelWidth <= 0 || m_commandsPanelMaxWidth > m_commandsPanelWidth == m_isCollapsedCommandsBtn)
                return;

            m_isCollapsedCommandsBtn = m_commandsPanelMaxWidth > m_commandsPanelWidth;
            foreach (var ui in m_commandsPanel.Items)
            {
                // Only a Menu whose first item is a MenuItem receives the flag, as a boxed bool in
                // Tag.
                if (ui is Menu { Items.Count: > 0 } menu && menu.Items[0] is MenuItem firstItem)
                    firstItem.Tag = m_isCollapsedCommandsBtn;
            }
        }

        public void BestFitColumns() => m_view?.BestFitColumns();

        /// <summary>
        /// Fits the last column to its content and then fixes that width, but only while the second
        /// column is visible.
        /// </summary>
        public void UpdateLastColumnFit()
        {
            if (m_view != null && m_lastColumn != null && IsSecondColumnVisible)
            {
                m_view.BestFitColumn(m_lastColumn);
                m_lastColumn.FixedWidth = true;
            }
        }

        private TreeListView m_view;
        private TreeListColumn m_lastColumn;
        private CommonItemsControl m_commandsPanel;
        private double m_commandsPanelWidth;
        private double m_commandsPanelMaxWidth;
        private bool m_isCollapsedCommandsBtn;
    }
}
