/*
 * Adds mouse handling to a renderable map object: button handlers are asynchronous and return a
 * bool result, while MouseMove is synchronous.
 */
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
	public interface IInteractiveMapObject<TDataObject> :
		IMapRenderableObject<TDataObject>
	{
		Task<bool> LeftButtonDown(Point mouseButtonEventArgs);
		Task<bool> LeftButtonUp(Point mouseButtonEventArgs);
		Task<bool> RightButtonDown(Point mouseButtonEventArgs);
		Task<bool> RightButtonUp(Point mouseButtonEventArgs);
		void MouseMove(Point mouseEventArgs);
	}
}
