/*
 * Builds a desktop whose content is one repeater view widget set to fill a watch dock container,
 * and ConfigureContent returns that container.
 */
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.RepeaterView;
using GALVETIX.Watch.WidgetFactory.Widgets;

namespace GALVETIX.Watch.Console.Desktops
{
	public class AddRepeaterViewDesktop : CompositeDesktopBase
	{
		protected override WidgetContainer ConfigureContent( )
		{
			RepeaterViewWidget widget = new RepeaterViewWidget( );
			WidgetDockContainer.SetDockType( widget, DockType.Fill );
			WatchWidgetDockContainer container = new WatchWidgetDockContainer();
			// The container is also set to Fill, so the widget and the container that holds it
			// both use the Fill dock type.
			WidgetDockContainer.SetDockType( container, DockType.Fill );
			container.AddWidget( widget, true );
			return container;

		}
	}
}
