/*
 * Renderable map object with a text label, plus its background brush and border pen.
 */
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
	public interface ILabeledObject :
		IMapRenderableObject
	{
		string Label { get; }

		Brush Background { get; }

		Pen BorderPen { get; }
	}
}
