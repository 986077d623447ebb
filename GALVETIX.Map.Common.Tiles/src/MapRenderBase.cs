using System;
using System.Collections.Generic;

using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Отрисовка тайловой карты без привязки к графической библиотеке: position and zoom, the tiles
    /// that cover the control, screen/geo conversion. The platform part draws through the draw*
    /// methods, with its own drawing object.
    /// </summary>
    public abstract class MapRenderBase
    {
        /// <summary>
        /// Held while a frame is painted.
        /// </summary>
        protected readonly MapLocker m_locker = new MapLocker();

        /// <summary>
        /// Set by a zoom change and cleared when the next frame's tiles are painted.
        /// </summary>
        protected bool m_zoomChanging;

        /// <summary>
        /// Set by the platform part when a tile picture was drawn in the frame.
        /// </summary>
        protected bool m_imagePainted;

        /// <summary>
        /// The next frame downloads its tiles again.
        /// </summary>
        protected bool m_redownloadTiles;

        protected bool m_isOdometerMode;

        protected MapRenderBase()
        {
            MapConfig = new MapConfiguration();
            Environment = new MapEnvironment(MapConfig.Options);
            Centre = new MapCentre();
        }

        /// <summary>
        /// Текст на месте карты, когда нечего показать.
        /// </summary>
        public static string NoDataText
        {
            get { return "No map data"; }
        }

        public MapConfiguration MapConfig { get; private set; }

        public MapEnvironment Environment { get; private set; }

        public MapFlags Flags
        {
            get { return MapConfig.Flags; }
        }

        public CoordinatesStringBuilder CoordinatesBuilder
        {
            get { return MapConfig.CoordinatesBuilder; }
        }

        public MapCentre Centre { get; private set; }

        /// <summary>
        /// Масштаб, limited to the environment's MinZoom..MaxZoom.
        /// </summary>
        public int Zoom
        {
            get { return Centre.Zoom; }
            set
            {
                int zoom = Math.Max(Environment.MinZoom, Math.Min(Environment.MaxZoom, value));
                if (zoom == Centre.Zoom)
                    return;
                m_zoomChanging = true;
                Centre.Zoom = zoom;
                Invalidate();
            }
        }

        public GeoPoint CurrentGeoPoint
        {
            get { return new GeoPoint(Centre.Latitude, Centre.Longitude); }
        }

        /// <summary>
        /// Режим измерения расстояния: clicks add points to the odometer.
        /// </summary>
        public bool IsOdometerMode
        {
            get { return m_isOdometerMode; }
            set
            {
                m_isOdometerMode = value;
                Invalidate();
            }
        }

        #region position

        public void SetPosition(int zoom, double latitude, double longitude)
        {
            Centre.Latitude = latitude;
            Centre.Longitude = longitude;
            Zoom = zoom;
            Invalidate();
        }

        public void SetPosition(GeoPoint geoPoint)
        {
            if (geoPoint == null)
                return;
            SetPosition(Zoom, geoPoint.Latitude, geoPoint.Longitude);
        }

        /// <summary>
        /// Сдвигает карту на dx, dy пикселей (positive dx shows what lies to the east).
        /// </summary>
        public void MoveMap(int dx, int dy)
        {
            Centre.Calculate();
            double? longitude = Centre.LongitudeFromX(Centre.ControlCentreX + dx);
            double? latitude = Centre.LatitudeFromY(Centre.ControlCentreY + dy);
            if (longitude.HasValue)
                Centre.Longitude = longitude.Value;
            else
                Centre.Longitude += dx * 360.0 / ((double)TilesCalculator.GetMaxTileNum(Zoom) * MapCentre.TileSize);
            if (latitude.HasValue)
                Centre.Latitude = latitude.Value;
            Invalidate();
        }

        /// <summary>
        /// Меняет масштаб так, что точка экрана x, y остается на месте.
        /// </summary>
        public virtual void ZoomToXY(int zoom, double x, double y)
        {
            Centre.Calculate();
            GeoPoint anchor = PointToGeo(x, y);
            Zoom = zoom;
            if (!anchor.IsDefined)
                return;

            Centre.Calculate();
            TilePointInt moved = GeoToPoint(anchor.Latitude, anchor.Longitude);
            MoveMap(moved.X - (int)x, moved.Y - (int)y);
        }

        public void ZoomIn()
        {
            Zoom = Zoom + 1;
        }

        public void ZoomOut()
        {
            Zoom = Zoom - 1;
        }

        /// <summary>
        /// Centres the points and takes the largest zoom at which all of them fit the control.
        /// </summary>
        public void ZoomToGeoRegion(List<GeoPoint> geoPoints)
        {
            if (geoPoints == null)
                return;
            double minLat = double.MaxValue, maxLat = double.MinValue, minLon = double.MaxValue, maxLon = double.MinValue;
            int count = 0;
            foreach (GeoPoint point in geoPoints)
            {
                if (point == null || !point.IsDefined)
                    continue;
                minLat = Math.Min(minLat, point.Latitude);
                maxLat = Math.Max(maxLat, point.Latitude);
                minLon = Math.Min(minLon, point.Longitude);
                maxLon = Math.Max(maxLon, point.Longitude);
                count++;
            }
            if (count == 0)
                return;

            int zoom = Environment.MaxZoom;
            for (; zoom > Environment.MinZoom; zoom--)
            {
                double width = (TilesCalculator.GetTilePosX(maxLon, zoom) - TilesCalculator.GetTilePosX(minLon, zoom)) * MapCentre.TileSize;
                double height = (TilesCalculator.GetTilePosY(minLat, zoom) - TilesCalculator.GetTilePosY(maxLat, zoom)) * MapCentre.TileSize;
                if (width <= Centre.ControlWidth && height <= Centre.ControlHeight)
                    break;
            }
            double centreY = (TilesCalculator.GetTilePosY(minLat, zoom) + TilesCalculator.GetTilePosY(maxLat, zoom)) / 2;
            SetPosition(zoom, TilesCalculator.GetLatitudeFromY(centreY, zoom), (minLon + maxLon) / 2);
        }

        #endregion position

        #region conversion

        /// <summary>
        /// Географическая точка под точкой экрана; IsDefined is false off the map.
        /// </summary>
        public GeoPoint PointToGeo(double x, double y)
        {
            double? latitude = Centre.LatitudeFromY(y);
            double? longitude = Centre.LongitudeFromX(x);
            if (latitude == null || longitude == null)
                return new GeoPoint();
            return new GeoPoint(latitude.Value, longitude.Value);
        }

        /// <summary>
        /// Экранная точка географической точки at the last calculated position.
        /// </summary>
        public TilePointInt GeoToPoint(double latitude, double longitude)
        {
            return new TilePointInt((int)Math.Round(Centre.LongitudeToX(longitude)), (int)Math.Round(Centre.LatitudeToY(latitude)));
        }

        public TilePointInt GeoToPoint(GeoPoint geoPoint)
        {
            return GeoToPoint(geoPoint.Latitude, geoPoint.Longitude);
        }

        #endregion conversion

        #region painting

        /// <summary>
        /// Redraws when the tile belongs to the zoom on screen.
        /// </summary>
        public void InvalidateTile(TileImageBase tile)
        {
            if (tile == null || tile.Parameters.Zoom == Zoom || tile.Parameters.Zoom == Zoom - 1)
                Invalidate();
        }

        /// <summary>
        /// Stretches the world picture over the map area at the zooms of the options' world
        /// background.
        /// </summary>
        protected void paintWorldBackground(object drawing)
        {
            if (Zoom > MapConfig.Options.WorldBackgroundMaxLevel + 2)
                return;
            drawWorldBackgroundImage(drawing, (int)Centre.LeftBorderX, (int)Centre.TopBorderY,
                                     (int)(Centre.RightBorderX - Centre.LeftBorderX), (int)(Centre.BottomBorderY - Centre.TopBorderY));
        }

        /// <summary>
        /// Draws the tiles of the zoom below, twice as large, so that the tiles still loading show
        /// a coarser picture.
        /// </summary>
        protected void paintZoomBackgroundIfNecessary(object drawing)
        {
            int zoom = Zoom - 1;
            if (zoom < 0)
                return;
            int tileSize = MapCentre.TileSize * 2;
            double posX = TilesCalculator.GetTilePosX(Centre.Longitude, zoom);
            double posY = TilesCalculator.GetTilePosY(Centre.Latitude, zoom);
            int centralTileNumX = (int)Math.Floor(posX);
            int centralTileNumY = (int)Math.Floor(posY);
            // Fraction of the lower tile that lies left of / above the central tile's corner.
            double divisorX = (posX - centralTileNumX) - (Centre.GlobalTilePosX - Centre.GlobalTileNumX) / 2;
            double divisorY = (posY - centralTileNumY) - (Centre.GlobalTilePosY - Centre.GlobalTileNumY) / 2;

            int left = -(Centre.CentralTilePosX / tileSize) - 2;
            int right = (Centre.ControlWidth - Centre.CentralTilePosX) / tileSize + 2;
            int top = -(Centre.CentralTilePosY / tileSize) - 2;
            int bottom = (Centre.ControlHeight - Centre.CentralTilePosY) / tileSize + 2;
            int maxTileNum = TilesCalculator.GetMaxTileNum(zoom);
            for (int x = left; x <= right; x++)
            {
                for (int y = top; y <= bottom; y++)
                {
                    int tileY = centralTileNumY + y;
                    if (tileY < 0 || tileY >= maxTileNum)
                        continue;
                    drawTileZoom(drawing, zoom, x, y, tileSize, centralTileNumX, centralTileNumY, divisorX, divisorY);
                }
            }
        }

        /// <summary>
        /// Draws every tile that covers the control, then reports how many tiles are still loading.
        /// </summary>
        protected void paintTiles(object drawing)
        {
            int tileSize = MapCentre.TileSize;
            int left = -(Centre.CentralTilePosX / tileSize) - 1;
            int right = (Centre.ControlWidth - Centre.CentralTilePosX) / tileSize;
            int top = -(Centre.CentralTilePosY / tileSize) - 1;
            int bottom = (Centre.ControlHeight - Centre.CentralTilePosY) / tileSize;
            for (int y = top; y <= bottom; y++)
            {
                for (int x = left; x <= right; x++)
                {
                    drawTile(drawing, x, y, tileSize);
                }
            }
            m_zoomChanging = false;
            setTilesCounter(TilesEngine.LoadingCount);
        }

        protected void paintBoundingBox(object drawing)
        {
            MapBoundingBox box = MapConfig.Options.BoundingBox;
            if (box == null)
                return;
            TilePointInt p1 = GeoToPoint(box.UpperCornerLat, box.LowerCornerLon);
            TilePointInt p2 = GeoToPoint(box.LowerCornerLat, box.UpperCornerLon);
            drawBoundingBox(drawing, p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Тайл из движка; the column wraps around the date line.
        /// </summary>
        protected TileImageBase getTile(int zoom, int tileX, int tileY, bool readFileAsynch)
        {
            int maxTileNum = TilesCalculator.GetMaxTileNum(zoom);
            int x = ((tileX % maxTileNum) + maxTileNum) % maxTileNum;
            return TilesEngine.GetTile(CreateileParameters(Environment, zoom, x, tileY), readFileAsynch, m_redownloadTiles);
        }

        public abstract TileParametersBase CreateileParameters(MapEnvironment environment, int zoom, int tileX, int tileY);

        /// <summary>
        /// Draws tile x, y (relative to the central tile) and returns it.
        /// </summary>
        protected abstract TileImageBase drawTile(object drawing, int x, int y, int tileSize);

        protected virtual void drawTileZoom(object drawing, int zoom, int x, int y, int tileSize, int centralTileNumX, int centralTileNumY, double divisorX, double divisorY)
        {
        }

        protected virtual void drawWorldBackgroundImage(object drawing, int x, int y, int width, int height)
        {
        }

        protected virtual void drawBoundingBox(object drawing, int x1, int y1, int x2, int y2)
        {
        }

        protected virtual void drawException(object drawing, Exception exception)
        {
        }

        protected virtual void setTilesCounter(int count)
        {
        }

        public abstract void Invalidate();

        #endregion painting

        #region bulk download

        /// <summary>
        /// Запрашивает загрузку тайлов области между двумя точками.
        /// </summary>
        public void BulkDownload(GeoPoint geoPoint1, GeoPoint geoPoint2)
        {
            bulkDownload(geoPoint1, geoPoint2);
        }

        protected virtual void bulkDownload(GeoPoint geoPoint1, GeoPoint geoPoint2)
        {
        }

        #endregion bulk download

        protected void onException(Exception exception)
        {
            GALVETIX.Logger.Settings.Logger.WriteLog(exception);
        }
    }
}
