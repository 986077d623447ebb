using System;
using GALVETIX.Map.Common.Tiles;

namespace GALVETIX.Map.Common.Geometric
{
    /// <summary>
    /// Расстояния и смещения на сфере; расстояния в километрах, координаты в градусах.
    /// </summary>
    public static class GeoHelper
    {
        private const double c_earthRadiusKm = TilesCalculator.EarthRadius / 1000.0;

        /// <summary>
        /// Расстояние по большому кругу между двумя точками, км.
        /// </summary>
        public static double CalcDelta(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            return TilesCalculator.CalculateDistance(latitude1, longitude1, latitude2, longitude2) / 1000.0;
        }

        /// <summary>
        /// Широта точки, смещенной по меридиану на distance км (положительное - к северу).
        /// </summary>
        public static double GetLatitudeFromDistance(double latitude, double longitude, double distance)
        {
            return latitude + distance / c_earthRadiusKm * 180.0 / Math.PI;
        }

        /// <summary>
        /// Долгота точки, смещенной на distance км к востоку по параллели широты latitude.
        /// </summary>
        public static double GetLongitudeFromDistance(double latitude, double longitude, double distance)
        {
            return GetLongitudeFromSignedDistance(latitude, longitude, Math.Abs(distance));
        }

        /// <summary>
        /// Долгота точки, смещенной по параллели на distance км (положительное - к востоку).
        /// </summary>
        public static double GetLongitudeFromSignedDistance(double latitude, double longitude, double distance)
        {
            return longitude + distance / (c_earthRadiusKm * Math.Cos(latitude * Math.PI / 180.0)) * 180.0 / Math.PI;
        }
    }
}
