/*
 * Builds the real-time multi-channel desktop: a multi-channel view with a localized header fills a
 * watch dock container, and a read-only device hierarchy tree docks on the left with a splitter.
 * Each call builds fresh widgets and returns the container as the desktop's content.
 */
using System;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using MultiChannelViewWidget = GALVETIX.Watch.WidgetFactory.Widgets.MultiChannelView.MultiChannelViewWidget;
using DeviceHierarchyViewWidget = GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer.HierarchyViewWidget;
using TreeBlueprint = GALVETIX.Watch.UI.WPF.Network.Tags.TreeBlueprint;
using LogicTree = GALVETIX.Watch.UI.WPF.Network.LogicTree.LogicTree;

namespace GALVETIX.Watch.Console.Desktops
{
    public class MultiChannelDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            // The header resource is looked up under the key header_RealTime at the current
            // resource culture.
            var multiChannelView = new MultiChannelViewWidget()
            {
                Header = Watch.Console.Properties.Resources.Header_RealTime,
                IsDeserialized = true,
            };

            // The tree goes down to the channels (repeater slots), the level whose message feeds the
            // multi-channel view shows.
            var deviceHierarchyView = new DeviceHierarchyViewWidget
            {
                LoadedBlueprint = new TreeBlueprint(
                    Properties.Resources.txtStandartView2, LogicTree.CreateLtForView(Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType.ChannelLevel))
                {
                    IsReadOnly = true
                },
                IsDeserialized = true,
            };

			WidgetDockContainer.SetDockType(multiChannelView, DockType.Fill);
            WidgetDockContainer.SetDockType(deviceHierarchyView, DockType.Left);
            // Only the left-docked tree is flagged for a splitter, the same as on the map, health
            // and topology desktops.
            WidgetDockContainer.SetCreateSplitter(deviceHierarchyView, true);

            // The outer container is also docked to fill, the same as every desktop in this
            // folder.
            var watchDockContainer = new Watch.WidgetFactory.Widgets.WatchWidgetDockContainer();
			WidgetDockContainer.SetDockType(watchDockContainer, DockType.Fill);
			watchDockContainer.AddWidget(multiChannelView);
            watchDockContainer.AddWidget(deviceHierarchyView);

            return watchDockContainer;
        }
    }
}
