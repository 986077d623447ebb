using System;

namespace GALVETIX.Map.Common.Geometric
{
    /// <summary>
    /// Точка в географических координатах (градусы). A reference type: callers mark a stored point
    /// defined or undefined in place.
    /// </summary>
    public class GeoPoint
    {
        /// <summary>
        /// Неопределенная точка (0, 0).
        /// </summary>
        public GeoPoint()
        {
            Id = Guid.NewGuid();
            IsDefined = false;
        }

        public GeoPoint(double latitude, double longitude)
        {
            Id = Guid.NewGuid();
            Latitude = latitude;
            Longitude = longitude;
            IsDefined = true;
        }

        /// <summary>
        /// Своя у каждой точки, so that points with the same coordinates can be told apart.
        /// </summary>
        public Guid Id { get; private set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// False for a point that lies off the map (beyond the poles) or was never set.
        /// </summary>
        public bool IsDefined { get; set; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F6}, {1:F6}", Latitude, Longitude);
        }
    }
}
