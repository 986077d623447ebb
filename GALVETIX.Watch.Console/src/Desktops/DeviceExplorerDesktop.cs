/*
 * Builds a desktop whose content is a fill-docked container holding one hierarchy view widget,
 * preloaded with a read-only tree blueprint.
 */
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Watch.Console.Properties;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;

namespace GALVETIX.Watch.Console.Desktops
{
    public class DeviceExplorerDesktop : CompositeDesktopBase
    {
        #region Overrides of CompositeDesktopBase

        protected override WidgetContainer ConfigureContent()
        {
            // The blueprint pairs the txtStandartView2 caption with a logic tree created for the
            // ChannelLevel application type, and the blueprint is marked read-only. A new widget,
            // blueprint and logic tree are created on every call.
            HierarchyViewWidget hierarchyViewWidget = new HierarchyViewWidget()
            {
                Header = Properties.Resources.Header_DeviceExplorer,
                LoadedBlueprint = new TreeBlueprint(Properties.Resources.txtStandartView2, LogicTree.CreateLtForView(Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType.ChannelLevel)) { IsReadOnly = true},
                IsDeserialized = true
            };
            // Fill is set on both the widget and the container, so the tree view stretches to the
            // container and the container stretches to its host.
            WidgetDockContainer.SetDockType(hierarchyViewWidget, DockType.Fill);
            WatchWidgetDockContainer result= new WatchWidgetDockContainer();
            WidgetDockContainer.SetDockType(result, DockType.Fill);
            result.AddWidget(hierarchyViewWidget, true);

            return result;
        }
        #endregion
    }
}
