/*
 * Supplies this desktop's content through an override of the base desktop's content hook: a dock
 * container holding one configuration widget, built fresh on each call.
 */
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Watch.Console.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration;

namespace GALVETIX.Watch.Console.Desktops
{
    public class ConfigurationDesktop : CompositeDesktopBase
    {
        #region Overrides of CompositeDesktopBase

        protected override WidgetContainer ConfigureContent()
        {
            ConfigurationWidget configurationWidget = new ConfigurationWidget {Header = Properties.Resources.txtConfiguration, IsDeserialized = true};
            // Fill is set on both the widget and its container, so the widget stretches to the
            // container and the container stretches to whatever hosts it.
            WidgetDockContainer.SetDockType(configurationWidget, DockType.Fill);
            WatchWidgetDockContainer result = new WatchWidgetDockContainer();
            WidgetDockContainer.SetDockType(result, DockType.Fill);
            result.AddWidget(configurationWidget, true);

            return result;
        }

        #endregion
    }
}
