/*
 * Converts a symbol size in meters into geographic extents around an RssiRect's latitude and
 * longitude, and stores or reads the last rectangle recorded on an RssiRect.
 */
using System;
using System.Windows;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer
{
    public static class RssiRectExt
    {
        private static double degreeToRad = Math.PI / 180;

        public const double EquatorialRadiusInM = 6378138.0;

        public const double PolarRadiusInM = 6356752.3;

        /// <summary>
        /// Point X holds latitude and Y holds longitude; both axes use the same degree offset, so
        /// the region spans twice that offset in each direction.
        /// </summary>
        public static Rect GetGeoRegion(this RssiRect rect, int symbolSizeInMeters)
        {
            var latDegree = GetOffsetDegrees(symbolSizeInMeters);

            // Calculate top left (NW) and bottom right (SE) corner of the rectangle.
            var topLeft = new Point(rect.Latitude - latDegree, rect.Longitude - latDegree); 
            var bottomRight = new Point(rect.Latitude + latDegree, rect.Longitude + latDegree); 

            return new Rect(topLeft, bottomRight);
        }

        /// <summary>
        /// 12734890.3 equals EquatorialRadiusInM plus PolarRadiusInM, so this divides meters by the
        /// summed radii and converts radians to degrees: 1000 m gives about 0.0045°.
        /// </summary>
        public static double GetOffsetDegrees(int symbolSizeInMeters)
        {
            return symbolSizeInMeters / 12734890.3 * 180 / Math.PI;
        }

        /// <summary>
        /// Height is 2·s/(a+b) times a radius that falls from a at the equator to b at the poles,
        /// and width is that height times cos(latitude), with the sign of latitude ignored. For
        /// 1000 m this gives about 1002 by 1002 at the equator, and about 500 wide by 999 tall at
        /// 60°.
        /// </summary>
        public static Size GetSizeInMeters(double latitude, int symbolSizeInMeters) 
        {
            var a = EquatorialRadiusInM;
            var b = PolarRadiusInM;

            var wrapperunitsize = (symbolSizeInMeters / (a + b)) * 180 / Math.PI;

            var latDegree = wrapperunitsize * 2 * degreeToRad;
            var longDegree = wrapperunitsize * 2 * degreeToRad;
                
            var latitudeRadian = Math.Abs(latitude) * degreeToRad;

            var degreeLongitudeSize =
                Math.Sqrt((Math.Pow(a * Math.Cos(latitudeRadian), 2)) + Math.Pow(b * Math.Sin(latitudeRadian), 2));

            var verticalMeterLength = latDegree * degreeLongitudeSize;
            var horizontalMeterLength = longDegree * degreeLongitudeSize;

            var longitudeMeters = Convert.ToSingle(horizontalMeterLength * Math.Cos(latitudeRadian));
            var latitudeMeters = Convert.ToSingle(verticalMeterLength);

            return new Size(longitudeMeters, latitudeMeters);
        }


        public static Size GetSizeInMeters(this RssiRect rect, int symbolSizeInMeters)
        {
            return GetSizeInMeters(rect.Latitude, symbolSizeInMeters);
        }

        public static void SetLastRect(this RssiRect src, Rect rect)
        {
            src.HasLastRect = true;

            src.LastX = rect.X;
            src.LastY = rect.Y;
            src.LastWidth = rect.Width;
            src.LastHeight = rect.Height;
        }

        /// <summary>
        /// Reads the stored fields whether or not HasLastRect is set.
        /// </summary>
        public static Rect LastRect(this RssiRect rect)
        {
            return new Rect(rect.LastX, rect.LastY, rect.LastWidth, rect.LastHeight);
        }
    }
}
