using System.Globalization;
using System.IO;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Номер тайла (масштаб, X, Y) и среда, из которой он грузится: source address and cache file.
    /// </summary>
    public abstract class TileParametersBase
    {
        protected TileParametersBase(MapEnvironment environment)
        {
            Environment = environment;
        }

        protected TileParametersBase(MapEnvironment environment, int zoom, int tileX, int tileY)
            : this(environment)
        {
            Zoom = zoom;
            TileX = tileX;
            TileY = tileY;
        }

        public MapEnvironment Environment { get; private set; }

        public int Zoom { get; set; }

        public int TileX { get; set; }

        public int TileY { get; set; }

        /// <summary>
        /// Файл тайла в кэше: {cache}/{zoom}/{x}/{y}.png.
        /// </summary>
        internal string FileName
        {
            get
            {
                return Path.Combine(Environment.CacheDirectory,
                                    Zoom.ToString(CultureInfo.InvariantCulture),
                                    TileX.ToString(CultureInfo.InvariantCulture),
                                    TileY.ToString(CultureInfo.InvariantCulture) + ".png");
            }
        }

        /// <summary>
        /// Адрес тайла у источника; empty when the source has no address (offline).
        /// </summary>
        internal string Uri
        {
            get { return Environment.GetTileUri(Zoom, TileX, TileY); }
        }

        /// <summary>
        /// Создает изображение тайла по этим параметрам.
        /// </summary>
        public abstract TileImageBase CreateTile();

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", Zoom, TileX, TileY);
        }
    }
}
