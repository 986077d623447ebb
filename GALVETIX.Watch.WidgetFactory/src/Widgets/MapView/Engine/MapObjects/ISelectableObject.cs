/*
 * Selection flag plus the untyped data object behind a map item.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
	public interface ISelectableObject
	{
		bool IsSelected { get; set; }

		object Object { get; }
	}
}
