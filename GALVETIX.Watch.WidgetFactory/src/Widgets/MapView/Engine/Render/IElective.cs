/*
 * Exposes the selected item and all map objects, with a typed interface hiding the untyped base
 * members.
 */
using System.Collections;
using System.Collections.Generic;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	public interface IElective<TDataObject> : IElective
	{
		new TDataObject Selected { get; set; }
		new IEnumerable<TDataObject> MapObjects { get; }
	}

	public interface IElective
	{
		object Selected { get; set; }
		IEnumerable MapObjects { get; }
	}
}
