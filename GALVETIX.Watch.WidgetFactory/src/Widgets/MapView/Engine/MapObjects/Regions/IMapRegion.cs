/*
 * Contract for an area drawn on the map: it tracks changed, edit-mode and hidden state, holds tile
 * and geographic positions, draws itself, and answers hit tests for points and objects.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions
{
	public interface IMapRegion : INotifyPropertyChanged, ISelectableObject
	{
		bool Changed { get; set; }

		bool IsInEditMode { get; set; }

		bool IsHidden { get; set; }

		TilePointInt Point { get; set; }
		GeoPoint Geo { get; set; }
		/// <summary>
		/// Nullable, so a region may report no geographic bounds.
		/// </summary>
		Rect? GeoRect { get; }

		ToolTip GetToolTip(FrameworkElement fe);

		ContextMenu GetContextMenu(FrameworkElement fe);

		bool Draw(MapRender mapControl, DrawingContext drawingContext, TilePointInt point, DpiScale dpi);

		bool ContainsPoint(Point p);

		bool ContainsObject(object obj);
	}
}
