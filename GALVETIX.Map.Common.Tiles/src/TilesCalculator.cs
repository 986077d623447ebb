using System;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Пересчет географических координат в номера тайлов и обратно (сферическая проекция Меркатора,
    /// 2^zoom тайлов по каждой оси, тайл 0,0 в северо-западном углу).
    /// </summary>
    public static class TilesCalculator
    {
        /// <summary>
        /// Широта края карты: выше нее проекция не определена.
        /// </summary>
        public const double MaxLatitude = 85.05112878;

        /// <summary>
        /// Средний радиус Земли в метрах.
        /// </summary>
        public const double EarthRadius = 6371008.8;

        /// <summary>
        /// Число тайлов по одной оси на масштабе zoom.
        /// </summary>
        public static int GetMaxTileNum(int zoom)
        {
            return 1 << zoom;
        }

        /// <summary>
        /// Дробная позиция по X в тайлах; целая часть - номер тайла.
        /// </summary>
        public static double GetTilePosX(double longitude, int zoom)
        {
            return (longitude + 180.0) / 360.0 * GetMaxTileNum(zoom);
        }

        /// <summary>
        /// Дробная позиция по Y в тайлах; широта ограничивается краем карты.
        /// </summary>
        public static double GetTilePosY(double latitude, int zoom)
        {
            double lat = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, latitude)) * Math.PI / 180.0;
            return (1.0 - Math.Log(Math.Tan(lat) + 1.0 / Math.Cos(lat)) / Math.PI) / 2.0 * GetMaxTileNum(zoom);
        }

        /// <summary>
        /// Номер тайла, содержащего долготу.
        /// </summary>
        public static int GetTileNumX(double longitude, int zoom)
        {
            return clamp((int)Math.Floor(GetTilePosX(longitude, zoom)), zoom);
        }

        /// <summary>
        /// Номер тайла, содержащего широту.
        /// </summary>
        public static int GetTileNumY(double latitude, int zoom)
        {
            return clamp((int)Math.Floor(GetTilePosY(latitude, zoom)), zoom);
        }

        /// <summary>
        /// Долгота левого края тайла x (или дробной позиции x).
        /// </summary>
        public static double GetLongitudeFromX(double x, int zoom)
        {
            return x / GetMaxTileNum(zoom) * 360.0 - 180.0;
        }

        /// <summary>
        /// Широта верхнего края тайла y (или дробной позиции y).
        /// </summary>
        public static double GetLatitudeFromY(double y, int zoom)
        {
            double n = Math.PI * (1.0 - 2.0 * y / GetMaxTileNum(zoom));
            return Math.Atan(Math.Sinh(n)) * 180.0 / Math.PI;
        }

        /// <summary>
        /// Расстояние по большому кругу в метрах.
        /// </summary>
        public static double CalculateDistance(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double lat1 = latitude1 * Math.PI / 180.0;
            double lat2 = latitude2 * Math.PI / 180.0;
            double dLat = lat2 - lat1;
            double dLon = (longitude2 - longitude1) * Math.PI / 180.0;

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadius * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
        }

        static int clamp(int tileNum, int zoom)
        {
            return Math.Max(0, Math.Min(GetMaxTileNum(zoom) - 1, tileNum));
        }
    }
}
