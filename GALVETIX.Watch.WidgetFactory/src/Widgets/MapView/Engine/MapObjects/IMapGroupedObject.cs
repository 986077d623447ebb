/*
 * Groups several renderable map objects: members are added between BeginInit and EndInit, and
 * GetPoint returns one point from a per-member point function.
 */
using System.Collections.Generic;
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
	public interface IMapGroupedObject<TDataObject> : IMapRenderableObject<TDataObject>
	{
		IList<IMapRenderableObject<TDataObject>> Objects { get; }
		Point GetPoint(System.Func<IMapRenderableObject<TDataObject>, Point> getPoint);
		void BeginInit();
		void AddObject(IMapRenderableObject<TDataObject> mapObj);
		void EndInit();
	}
}
