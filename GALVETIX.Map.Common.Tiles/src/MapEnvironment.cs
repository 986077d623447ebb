using System;
using System.Globalization;
using System.Text;

using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Среда загрузки тайлов: the map options in force, the cache folder, the zoom limits and the
    /// tile addresses of each source.
    /// </summary>
    public class MapEnvironment
    {
        /// <summary>
        /// Наибольший масштаб источников тайлов.
        /// </summary>
        private const int C_INTERNAL_MAX_ZOOM = 19;

        private readonly MapOptions m_mapOptions;

        /// <summary>
        /// Works on the given options object: UpdateMapOptions copies into it.
        /// </summary>
        public MapEnvironment(MapOptions mapOptions)
        {
            m_mapOptions = mapOptions;
            MinZoom = 1;
        }

        public int MinZoom { get; set; }

        /// <summary>
        /// The user's limit, or the internal maximum less one.
        /// </summary>
        public int MaxZoom
        {
            get
            {
                if (m_mapOptions.UserDefinedActualMaxZoomLimit == ZoomEnum.InternalMaxMinus1)
                    return C_INTERNAL_MAX_ZOOM - 1;
                return (int)m_mapOptions.UserDefinedActualMaxZoomLimit;
            }
        }

        public bool IsOffline
        {
            get { return m_mapOptions.IsOffline; }
        }

        public string CacheDirectory
        {
            get { return m_mapOptions.FullCacheDirectory; }
        }

        public MapOptions CloneMapOptions()
        {
            return new MapOptions(m_mapOptions);
        }

        public void UpdateMapOptions(MapOptions mapOptions)
        {
            m_mapOptions.CopyFrom(mapOptions);
        }

        /// <summary>
        /// Устарел ли файл тайла, записанный в lastWriteTime.
        /// </summary>
        internal bool IsExpired(DateTime lastWriteTime)
        {
            switch (m_mapOptions.TileOperability)
            {
                case TileOperabilityEnum.ExpireNever:
                    return false;
                case TileOperabilityEnum.ExpireImmediately:
                    return true;
                default:
                    return lastWriteTime.AddDays(m_mapOptions.ExpireTilesDays) < DateTime.Now;
            }
        }

        /// <summary>
        /// Адрес тайла у текущего источника.
        /// </summary>
        internal string GetTileUri(int zoom, int tileX, int tileY)
        {
            if (m_mapOptions.IsGoogle)
                return GetGoogleUri(zoom, tileX, tileY, m_mapOptions);
            if (m_mapOptions.IsYandex)
                return GetYandexUri(zoom, tileX, tileY, m_mapOptions);
            return GetSourceUri(m_mapOptions.GetUrl(m_mapOptions.TileSource), zoom, tileX, tileY, m_mapOptions);
        }

        /// <summary>
        /// Fills the template: {z}, {x}, {y}, {q} (quadkey), {s} (server 0-3 by tile), {key} and
        /// {bbox} (tile bounds in EPSG:3857 metres). Empty for an empty template.
        /// </summary>
        public static string GetSourceUri(string url, int zoom, int tileX, int tileY, MapOptions mapOptions)
        {
            if (string.IsNullOrWhiteSpace(url))
                return string.Empty;

            var result = new StringBuilder(url);
            result.Replace("{z}", zoom.ToString(CultureInfo.InvariantCulture));
            result.Replace("{x}", tileX.ToString(CultureInfo.InvariantCulture));
            result.Replace("{y}", tileY.ToString(CultureInfo.InvariantCulture));
            result.Replace("{s}", ((tileX + 2 * tileY) % 4).ToString(CultureInfo.InvariantCulture));
            result.Replace("{key}", mapOptions == null ? string.Empty : Uri.EscapeDataString(mapOptions.Key ?? string.Empty));
            if (url.Contains("{q}"))
                result.Replace("{q}", TileXYToQuadKey(tileX, tileY, zoom));
            if (url.Contains("{bbox}"))
                result.Replace("{bbox}", getBoundingBox3857(zoom, tileX, tileY));
            return result.ToString();
        }

        public static string GetGoogleUri(int zoom, int tileX, int tileY, MapOptions mapOptions)
        {
            return GetSourceUri(mapOptions.GetUrl(mapOptions.IsGoogle ? mapOptions.TileSource : TileSourceEnum.GOOGLE_MAP), zoom, tileX, tileY, mapOptions);
        }

        public static string GetYandexUri(int zoom, int tileX, int tileY, MapOptions mapOptions)
        {
            return GetSourceUri(mapOptions.GetUrl(TileSourceEnum.YANDEX_MAP), zoom, tileX, tileY, mapOptions);
        }

        /// <summary>
        /// Baidu numbers its tiles from the centre of the map, Y growing to the north.
        /// </summary>
        public static string GetBaiduUri(int zoom, int tileX, int tileY)
        {
            int half = TilesCalculator.GetMaxTileNum(zoom) / 2;
            return GetSourceUri(new MapOptions().GetUrl(TileSourceEnum.BAIDU_MAP), zoom, tileX - half, half - 1 - tileY, null);
        }

        /// <summary>
        /// Quadkey of the tile: one digit (0-3) per level, from the top.
        /// </summary>
        internal static string TileXYToQuadKey(int tileX, int tileY, int zoom)
        {
            var quadKey = new StringBuilder();
            for (int i = zoom; i > 0; i--)
            {
                char digit = '0';
                int mask = 1 << (i - 1);
                if ((tileX & mask) != 0)
                    digit++;
                if ((tileY & mask) != 0)
                    digit += (char)2;
                quadKey.Append(digit);
            }
            return quadKey.ToString();
        }

        static string getBoundingBox3857(int zoom, int tileX, int tileY)
        {
            const double half = 20037508.342789244;
            double size = 2 * half / TilesCalculator.GetMaxTileNum(zoom);
            double minX = -half + tileX * size;
            double maxY = half - tileY * size;
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", minX, maxY - size, minX + size, maxY);
        }
    }
}
