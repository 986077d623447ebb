/*
 * Builds the incident management desktop's content from a single incident management widget,
 * docked to fill a dock container that also fills, and returns that container from the
 * ConfigureContent override.
 */
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Watch.Console.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.IM;

namespace GALVETIX.Watch.Console.Desktops
{
    public class IncidentManagementDesktop : CompositeDesktopBase
    {
        #region Overrides of CompositeDesktopBase

        protected override WidgetContainer ConfigureContent()
        {
            // The header is read once here, so it keeps the language active at creation time.
            IncidentManagementWidget incidentManagementWidget = new IncidentManagementWidget() { Header = Properties.Resources.Header_IM, IsDeserialized = true};
            // Fill docking lets the widget take all the space its container offers.
            WidgetDockContainer.SetDockType(incidentManagementWidget, DockType.Fill);
            WatchWidgetDockContainer result = new WatchWidgetDockContainer();
            // The container fills as well, or the filling widget stays bounded by the container's
            // own size.
            WidgetDockContainer.SetDockType(result, DockType.Fill);
            result.AddWidget(incidentManagementWidget, true);

            return result;
        }
        #endregion
    }
}
