/*
 * Contract for objects a map renderer draws: each has a tile position, a geographic point, a
 * screen rect and a hidden flag, draws itself at a given point and DPI, and supplies its own
 * tooltip and context menu.
 */
using GALVETIX.Map.Common.Geometric;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
	public interface IMapRenderableObject : ISelectableObject, INotifyPropertyChanged
	{
		bool Changed { get; }

		TilePointInt Point { get; }

		Rect Rect { get; set; }
		double RectArea { get; }

		GeoPoint Geo { get; set; }

		bool IsHidden { get; set; }

		UIElement GetToolTip(FrameworkElement fe, out double horizontalOffset, out double verticalOffset);
		void UpdateToolTipLocation(out double horizontalOffset, out double verticalOffset);

		ContextMenu GetContextMenu(FrameworkElement fe);

		void Draw(DrawingContext drawingContext, TilePointInt point, DpiScale dpi);
		void UpdateRect(Point drawPoint, DpiScale dpi);
		Rect GetRectForPoint(Point drawPoint, DpiScale dpi);
	}

	/// <summary>
	/// The covariant out parameter lets an object with a derived data type stand in where a base
	/// data type is expected.
	/// </summary>
	public interface IMapRenderableObject<out TDataObject> : IMapRenderableObject
	{
		TDataObject Object { get; }
	}
}
