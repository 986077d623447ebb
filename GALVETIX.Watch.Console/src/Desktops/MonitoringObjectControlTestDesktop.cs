/*
 * Builds a desktop with one monitoring-object control test widget from the sandbox namespace, set
 * to fill a watch dock container that ConfigureContent returns.
 */
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Sandbox;

namespace GALVETIX.Watch.Console.Desktops
{
public class MonitoringObjectControlTestDesktop : CompositeDesktopBase
	{
	protected override WidgetContainer ConfigureContent()
		{
			// Unlike the repeater desktop, this widget has IsDeserialized set to true when it is
			// created, before it is docked and added.
			MonitoringObjectControlTestWidget widget = new MonitoringObjectControlTestWidget { IsDeserialized = true };
			WidgetDockContainer.SetDockType(widget, DockType.Fill);
			WatchWidgetDockContainer container = new WatchWidgetDockContainer();
			WidgetDockContainer.SetDockType(container, DockType.Fill);
			container.AddWidget(widget, true);
			return container;

		}
	}
}
