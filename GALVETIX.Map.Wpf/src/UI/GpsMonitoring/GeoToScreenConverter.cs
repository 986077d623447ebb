/*
 * Converts between geographic coordinates and control pixel coordinates by delegating to the map
 * held by the given MapControl; screen points are returned unchanged.
 */
using System.Drawing;
using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    public class GeoToScreenConverter : IGeoToScreenConverter
    {
        readonly MapControl m_mapControl;
        public GeoToScreenConverter(MapControl mapControl)
        {
            m_mapControl = mapControl;
            // Recomputes the map center once, before any conversion, so the conversions start from
            // a current center.
            m_mapControl.Map.Centre.Calculate();
        }


        public GeoPoint Convert(Point point)
        {
            return m_mapControl.Map.PointToGeo(point.X, point.Y);
        }

        public GeoPoint Convert(System.Windows.Point point)
        {
            return m_mapControl.Map.PointToGeo(point.X, point.Y);
        }

        public Point Convert(GeoPoint point)
        {
            TilePointInt pt = m_mapControl.Map.GeoToPoint(point.Latitude, point.Longitude);
            return new Point(pt.X, pt.Y);
        }

        /// <summary>
        /// Returns its input, so control pixels are treated as screen pixels.
        /// </summary>
        public Point PointToScreen(Point point)
        {
            return point;
        }
    }
}
