/*
 * Converts an integer tile point to a WPF Point by copying X and Y.
 */
using GALVETIX.Map.Common.Geometric;
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine
{
    public static class Extensions
    {
        public static Point ToPoint(this TilePointInt tp) => new Point(tp.X, tp.Y);
    }
}
