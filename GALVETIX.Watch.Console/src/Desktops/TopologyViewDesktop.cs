/*
 * Builds the topology desktop: a topology view fills a watch dock container and a read-only device
 * hierarchy tree docks on the left with a splitter. Each call creates fresh widgets and a fresh
 * blueprint, and the filled container is returned as the desktop's content.
 */
using System;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using DeviceHierarchyViewWidget = GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer.HierarchyViewWidget;
using TopologyViewWidget = GALVETIX.Watch.WidgetFactory.Widgets.TopologyView.TopologyViewWidget;
using TreeBlueprint = GALVETIX.Watch.UI.WPF.Network.Tags.TreeBlueprint;
using LogicTree = GALVETIX.Watch.UI.WPF.Network.LogicTree.LogicTree;

namespace GALVETIX.Watch.Console.Desktops
{
    public class TopologyViewDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            // Unlike the multi-channel, health and analytics views, the topology view gets no
            // header here.
            var topologyView = new TopologyViewWidget()
            {
                IsDeserialized = true,
            };

            // The tree uses the standard view blueprint down to the channel level, and is
            // read-only so users cannot edit the hierarchy here.
            var deviceHierarchyView = new DeviceHierarchyViewWidget
            {
                LoadedBlueprint = new TreeBlueprint(
                    Properties.Resources.txtStandartView2, LogicTree.CreateLtForView(Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType.ChannelLevel))
                {
                    IsReadOnly = true
                },
                IsDeserialized = true,
            };

            // The view fills and the tree docks left; both settings are attached before either
            // widget joins the container.
            WidgetDockContainer.SetDockType(topologyView, DockType.Fill);
            WidgetDockContainer.SetDockType(deviceHierarchyView, DockType.Left);
            WidgetDockContainer.SetCreateSplitter(deviceHierarchyView, true);

            var watchDockContainer = new Watch.WidgetFactory.Widgets.WatchWidgetDockContainer();
            WidgetDockContainer.SetDockType(watchDockContainer, DockType.Fill);
            watchDockContainer.AddWidget(topologyView);
            watchDockContainer.AddWidget(deviceHierarchyView);

            // The returned container holds both widgets; nothing else here keeps a reference to
            // them.
            return watchDockContainer;
        }
    }
}
