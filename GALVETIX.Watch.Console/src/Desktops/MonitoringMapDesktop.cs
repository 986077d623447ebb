/*
 * Builds the monitoring map desktop: the map fills a watch dock container while a read-only device
 * hierarchy tree docks on the left with a splitter. Each call creates new widgets and a new tree
 * blueprint, so no state is shared between desktops or calls.
 */
using MonitoringMapWidget = GALVETIX.Watch.WidgetFactory.Widgets.MapView.MonitoringMapWidget;
using GALVETIX.CompositeConsole.FrameworkPart;
using DeviceHierarchyViewWidget = GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer.HierarchyViewWidget;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.WidgetFactory.Widgets;

namespace GALVETIX.Watch.Console.Desktops
{
    public class MonitoringMapDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            var mapView = new MonitoringMapWidget();

            // The tree goes down to the channel level, the same as on the topology and health
            // desktops.
            var deviceHierarchyView = new DeviceHierarchyViewWidget
            {
                LoadedBlueprint = new TreeBlueprint(
                    Properties.Resources.txtStandartView2, LogicTree.CreateLtForView(Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType.ChannelLevel))
                {
                    IsReadOnly = true
                },
                IsDeserialized = true,
            };

			// Dock settings are attached to each widget before it is added; only the left-docked
			// tree is flagged to get a splitter.
			WidgetDockContainer.SetDockType(mapView, DockType.Fill);
            WidgetDockContainer.SetDockType(deviceHierarchyView, DockType.Left);
            WidgetDockContainer.SetCreateSplitter(deviceHierarchyView, true);

            var watchDockContainer = new WatchWidgetDockContainer();
            WidgetDockContainer.SetDockType(watchDockContainer, DockType.Fill);
            // The map is added before the tree, the same order the other tree-plus-view desktops
            // use.
            watchDockContainer.AddWidget(mapView);
            watchDockContainer.AddWidget(deviceHierarchyView);

            return watchDockContainer;
        }
    }
}
