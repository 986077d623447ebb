/*
 * Builds the health desktop: a peers health widget with a localized header fills a watch dock
 * container, and a read-only device hierarchy tree docks on the left with a splitter. The tree
 * blueprint is built from the standard view resource string and a logic tree for the channel
 * level; the container holding both widgets is returned as the desktop's content.
 */
using DiagMototrboPeersWidget = GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget.DiagMototrboPeersWidget;
using GALVETIX.CompositeConsole.FrameworkPart;
using DeviceHierarchyViewWidget = GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer.HierarchyViewWidget;
using TreeBlueprint = GALVETIX.Watch.UI.WPF.Network.Tags.TreeBlueprint;
using LogicTree = GALVETIX.Watch.UI.WPF.Network.LogicTree.LogicTree;

namespace GALVETIX.Watch.Console.Desktops
{
    public class RdacDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            // The header is read from the resources under the key header_Health, using the current
            // resource culture.
            var rdacHealth = new DiagMototrboPeersWidget()
            {
                Header = Console.Properties.Resources.Header_Health,
                IsDeserialized = true,
            };

            // The tree is built the same way as on the topology and map desktops, down to the
            // channel level; the health widget narrows it to the peer level when it loads.
            var deviceHierarchyView = new DeviceHierarchyViewWidget
            {
                LoadedBlueprint = new TreeBlueprint(
                    Properties.Resources.txtStandartView2, LogicTree.CreateLtForView(Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType.ChannelLevel))
                {
                    IsReadOnly = true
                },
                IsDeserialized = true,
            };

            // Dock types and the splitter flag are set through fully qualified names here, but are
            // the same settings the map, multi-channel and topology desktops apply.
            AppFramework.UICore.Widgets.WidgetDockContainer.SetDockType(rdacHealth, AppFramework.UICore.Widgets.DockType.Fill);
            AppFramework.UICore.Widgets.WidgetDockContainer.SetDockType(deviceHierarchyView, AppFramework.UICore.Widgets.DockType.Left);
            AppFramework.UICore.Widgets.WidgetDockContainer.SetCreateSplitter(deviceHierarchyView, true);

            var watchDockContainer = new GALVETIX.Watch.WidgetFactory.Widgets.WatchWidgetDockContainer();
            AppFramework.UICore.Widgets.WidgetDockContainer.SetDockType(watchDockContainer, AppFramework.UICore.Widgets.DockType.Fill);
            watchDockContainer.AddWidget(rdacHealth);
            watchDockContainer.AddWidget(deviceHierarchyView);

            return watchDockContainer;
        }
    }
}
