/*
 * Keeps the map's centre point, zoom and control size, and converts between screen pixels, global
 * map pixels and degrees. Setters only store clamped or wrapped values and raise PropertyChanged.
 * Calculate must then run to derive the control centre, the centre's fractional tile position, the
 * central tile's screen corner and the map edges, which every conversion method reads. Global
 * pixels are tile positions times TileSize, counted from the north-west corner of the map.
 */
using System;
using System.ComponentModel;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Центр карты и пересчет между экраном и картой. Calculate places the central tile for the
    /// current zoom and control size; "global" pixels count from the north-west corner of the map.
    /// </summary>
    public class MapCentre : INotifyPropertyChanged
    {
        /// <summary>
        /// Side of a square tile in pixels; it turns tile positions into global pixels.
        /// </summary>
        public const int TileSize = 256;

        /// <summary>
        /// Initial zoom level before any caller sets one.
        /// </summary>
        private int m_zoom = 3;
        private double m_latitude;
        private double m_longitude;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised at the end of every Calculate.
        /// </summary>
        public event EventHandler Calculated;

        public int Zoom
        {
            get { return m_zoom; }
            set
            {
                if (m_zoom == value)
                    return;
                m_zoom = value;
                onPropertyChanged(nameof(Zoom));
            }
        }

        public double Latitude
        {
            get { return m_latitude; }
            set
            {
                // Clamped to ±MaxLatitude; the event fires only when the clamped value differs
                // from the stored one.
                double latitude = Math.Max(-TilesCalculator.MaxLatitude, Math.Min(TilesCalculator.MaxLatitude, value));
                if (m_latitude == latitude)
                    return;
                m_latitude = latitude;
                onPropertyChanged(nameof(Latitude));
            }
        }

        /// <summary>
        /// Wrapped into -180..180.
        /// </summary>
        public double Longitude
        {
            get { return m_longitude; }
            set
            {
                // Wraps by whole turns: 190 becomes -170 and -540 becomes -180, while exactly 180
                // or -180 is kept as given.
                double longitude = value;
                while (longitude > 180)
                    longitude -= 360;
                while (longitude < -180)
                    longitude += 360;
                if (m_longitude == longitude)
                    return;
                m_longitude = longitude;
                onPropertyChanged(nameof(Longitude));
            }
        }

        /// <summary>
        /// Control size in pixels; Calculate and BorderIsVisible read it, so set it before
        /// Calculate.
        /// </summary>
        public int ControlWidth { get; set; }
        public int ControlHeight { get; set; }

        public int ControlCentreX { get; private set; }
        public int ControlCentreY { get; private set; }

        /// <summary>
        /// Позиция центра в тайлах (дробная) и номер центрального тайла.
        /// </summary>
        public double GlobalTilePosX { get; private set; }
        public double GlobalTilePosY { get; private set; }
        public int GlobalTileNumX { get; private set; }
        public int GlobalTileNumY { get; private set; }

        /// <summary>
        /// Экранная позиция левого верхнего угла центрального тайла.
        /// </summary>
        public int CentralTilePosX { get; private set; }
        public int CentralTilePosY { get; private set; }

        /// <summary>
        /// Экранные координаты краев карты (-180, 180 и полюса проекции).
        /// </summary>
        public double LeftBorderX { get; private set; }
        public double RightBorderX { get; private set; }
        public double TopBorderY { get; private set; }
        public double BottomBorderY { get; private set; }

        public bool BorderIsVisible
        {
            // True when any edge of the map lies inside the control, so part of the control shows
            // no map.
            get { return LeftBorderX > 0 || RightBorderX < ControlWidth || TopBorderY > 0 || BottomBorderY < ControlHeight; }
        }

        public void Calculate()
        {
            // Integer halves: a width of 801 puts the centre at 400.
            ControlCentreX = ControlWidth / 2;
            ControlCentreY = ControlHeight / 2;

            GlobalTilePosX = TilesCalculator.GetTilePosX(Longitude, Zoom);
            GlobalTilePosY = TilesCalculator.GetTilePosY(Latitude, Zoom);
            GlobalTileNumX = (int)Math.Floor(GlobalTilePosX);
            GlobalTileNumY = (int)Math.Floor(GlobalTilePosY);

            // Screen left edge of the central tile: with GlobalTilePosX 5.25 the fraction 0.25 is
            // 64 px, so a centre of 400 gives 336; the cast truncates toward zero.
            CentralTilePosX = ControlCentreX - (int)((GlobalTilePosX - GlobalTileNumX) * TileSize);
            CentralTilePosY = ControlCentreY - (int)((GlobalTilePosY - GlobalTileNumY) * TileSize);

            // Map side in global pixels, taken as GetMaxTileNum(Zoom) tiles; its ends, 0 and
            // mapSize, give the screen edges.
            double mapSize = (double)TilesCalculator.GetMaxTileNum(Zoom) * TileSize;
            LeftBorderX = GlobalXToControlX(0);
            RightBorderX = GlobalXToControlX(mapSize);
            TopBorderY = GlobalYToControlY(0);
            BottomBorderY = GlobalYToControlY(mapSize);

            // Raised only after every derived value is updated, so handlers see a consistent set.
            Calculated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shifts by the centre's own global pixel: with GlobalTilePosX 5.25 (1344 px) and
        /// ControlCentreX 400, global 1400 maps to 456.
        /// </summary>
        public double GlobalXToControlX(double globalX)
        {
            return ControlCentreX + (globalX - GlobalTilePosX * TileSize);
        }

        public double GlobalYToControlY(double globalY)
        {
            return ControlCentreY + (globalY - GlobalTilePosY * TileSize);
        }

        public double LongitudeToX(double longitude)
        {
            // Uses the current Zoom but the centre from the last Calculate, so the two must match.
            return GlobalXToControlX(TilesCalculator.GetTilePosX(longitude, Zoom) * TileSize);
        }

        public double LatitudeToY(double latitude)
        {
            return GlobalYToControlY(TilesCalculator.GetTilePosY(latitude, Zoom) * TileSize);
        }

        /// <summary>
        /// Долгота экранной точки x; null off the map.
        /// </summary>
        public double? LongitudeFromX(double x)
        {
            // Inverse of LongitudeToX: turns screen x back into a fractional tile position.
            double tilePos = (GlobalTilePosX * TileSize + (x - ControlCentreX)) / TileSize;
            // Positions outside 0..GetMaxTileNum(Zoom), left or right of the map edges, give null.
            if (tilePos < 0 || tilePos > TilesCalculator.GetMaxTileNum(Zoom))
                return null;
            return TilesCalculator.GetLongitudeFromX(tilePos, Zoom);
        }

        /// <summary>
        /// Широта экранной точки y; null beyond the poles of the projection.
        /// </summary>
        public double? LatitudeFromY(double y)
        {
            double tilePos = (GlobalTilePosY * TileSize + (y - ControlCentreY)) / TileSize;
            if (tilePos < 0 || tilePos > TilesCalculator.GetMaxTileNum(Zoom))
                return null;
            return TilesCalculator.GetLatitudeFromY(tilePos, Zoom);
        }

        public static double MetersToKilometers(double meters)
        {
            return meters / 1000.0;
        }

        void onPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
