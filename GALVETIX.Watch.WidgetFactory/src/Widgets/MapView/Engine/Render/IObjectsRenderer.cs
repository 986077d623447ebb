/*
 * Renderer holding map objects: add, remove, bring to front, and find by data or by point, with an
 * untyped base version.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	/// <summary>
	/// TDataObject is contravariant, since it appears only as an input.
	/// </summary>
	public interface IObjectsRenderer<in TDataObject, TMapObject> :
		IObjectsRenderer
	{
		bool Add(TMapObject obj);
		IEnumerable<TMapObject> GetObjectsUnderPoint(Point point);
		TMapObject GetObjectWithData(TDataObject obj);
		bool BringToFront(TMapObject obj);
		bool Remove(TMapObject obj);
	}

	public interface IObjectsRenderer
	{
		IEnumerable GetObjectsUnderPoint(Point point);
		bool BringToFront(object obj);
	}
}
