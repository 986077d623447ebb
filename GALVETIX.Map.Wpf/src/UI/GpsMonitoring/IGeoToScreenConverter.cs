/*
 * Converts between geographic points and screen coordinates, accepting either System.Drawing or
 * WPF points as input.
 */
using GALVETIX.Map.Common.Geometric;
using Point = System.Drawing.Point;
using WpfPoint = System.Windows.Point;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    public interface IGeoToScreenConverter
    {
        GeoPoint Convert(Point point);
        GeoPoint Convert(WpfPoint point);
        Point Convert(GeoPoint point);
        Point PointToScreen(Point point);
    }
}
