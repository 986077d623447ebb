/*
 * Renderer that reports the labeled objects it drew most recently.
 */
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using System.Collections.Generic;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	public interface ILabeledRenderer
	{
		IEnumerable<ILabeledObject> LastDrawnMapObjects { get; }
	}
}
