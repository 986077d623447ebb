using System;

using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Common.Tiles.Loading
{
    /// <summary>
    /// Основа слоев окна загрузки (region, preview and progress): turns geographic rectangles into
    /// screen rectangles that the platform part draws.
    /// </summary>
    public abstract class BulkDownloaderRenderBase
    {
        /// <summary>
        /// Прямоугольник тайла или области в градусах and its zoom level.
        /// </summary>
        protected struct geoRegion
        {
            public geoRegion(double latitude1, double longitude1, double latitude2, double longitude2, int level)
            {
                Latitude1 = latitude1;
                Longitude1 = longitude1;
                Latitude2 = latitude2;
                Longitude2 = longitude2;
                Level = level;
            }

            public double Latitude1;
            public double Longitude1;
            public double Latitude2;
            public double Longitude2;
            public int Level;
        }

        protected readonly MapRenderBase m_map;
        protected readonly BulkDownloadsTask m_task;
        protected bool m_enabled = true;
        protected int m_startZoom;
        protected int m_endZoom;

        protected BulkDownloaderRenderBase(MapRenderBase map, BulkDownloadsTask task)
        {
            m_map = map;
            m_task = task;
        }

        /// <summary>
        /// Показывать слой; switching it on rebuilds the layer for the last levels.
        /// </summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                Init(m_startZoom, m_endZoom);
                m_map.Invalidate();
            }
        }

        public virtual void Init(int startZoom, int endZoom)
        {
            m_startZoom = startZoom;
            m_endZoom = endZoom;
        }

        protected void drawRegion(MapRenderBase map, object drawing, double latitude1, double longitude1, double latitude2, double longitude2)
        {
            TilePointInt p1 = map.GeoToPoint(latitude1, longitude1);
            TilePointInt p2 = map.GeoToPoint(latitude2, longitude2);
            double x = Math.Min(p1.X, p2.X);
            double y = Math.Min(p1.Y, p2.Y);
            drawRectangle(drawing, x, y, Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
        }

        protected abstract void drawRectangle(object drawing, double x, double y, double width, double height);
    }
}
