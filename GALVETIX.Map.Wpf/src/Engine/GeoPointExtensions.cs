/*
 * Adds component-wise addition and subtraction of latitude and longitude to GeoPoint, each
 * returning a new point.
 */
using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.Engine
{
    internal static class GeoPointExtensions
    {
        public static GeoPoint Add(this GeoPoint pt1, GeoPoint pt2)
        {
            return new GeoPoint(pt1.Latitude + pt2.Latitude, pt1.Longitude + pt2.Longitude);
        }

        public static GeoPoint Subract(this GeoPoint pt1, GeoPoint pt2)
        {
            return new GeoPoint(pt1.Latitude - pt2.Latitude, pt1.Longitude - pt2.Longitude);
        }
    }
}
