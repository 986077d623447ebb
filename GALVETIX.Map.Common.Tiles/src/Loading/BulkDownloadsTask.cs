using System;
using System.Collections.Generic;

namespace GALVETIX.Map.Common.Tiles.Loading
{
    /// <summary>
    /// Задание на загрузку тайлов прямоугольной области на нескольких масштабах. The task keeps its
    /// own environment (a copy of the map's options), so its options can differ from the map's.
    /// </summary>
    public class BulkDownloadsTask
    {
        private readonly MapRenderBase m_map;

        public BulkDownloadsTask(MapRenderBase map)
        {
            m_map = map;
            Environment = new MapEnvironment(map.Environment.CloneMapOptions());
        }

        /// <summary>
        /// Копия задания: same map, region and redownload flag, with a copy of the options.
        /// </summary>
        public BulkDownloadsTask(BulkDownloadsTask task)
        {
            m_map = task.m_map;
            Environment = new MapEnvironment(task.Environment.CloneMapOptions());
            Latitude1 = task.Latitude1;
            Longitude1 = task.Longitude1;
            Latitude2 = task.Latitude2;
            Longitude2 = task.Longitude2;
            Redownload = task.Redownload;
        }

        public MapEnvironment Environment { get; private set; }

        public double Latitude1 { get; private set; }
        public double Longitude1 { get; private set; }
        public double Latitude2 { get; private set; }
        public double Longitude2 { get; private set; }

        /// <summary>
        /// Загружать все тайлы заново, even those that are fresh in the cache.
        /// </summary>
        public bool Redownload { get; set; }

        public void SetRegion(double longitude1, double longitude2, double latitude1, double latitude2)
        {
            Longitude1 = longitude1;
            Longitude2 = longitude2;
            Latitude1 = latitude1;
            Latitude2 = latitude2;
        }

        /// <summary>
        /// Число тайлов области на масштабах startZoom..endZoom.
        /// </summary>
        public long CalcTotalTilesCount(int startZoom, int endZoom)
        {
            long total = 0;
            for (int zoom = Math.Max(0, startZoom); zoom <= endZoom; zoom++)
            {
                int x1, x2, y1, y2;
                getRange(zoom, out x1, out x2, out y1, out y2);
                total += (long)(x2 - x1 + 1) * (y2 - y1 + 1);
            }
            return total;
        }

        /// <summary>
        /// Тайлы области, level by level from startZoom, row by row.
        /// </summary>
        public IEnumerable<TileParametersBase> GetTiles(int startZoom, int endZoom)
        {
            for (int zoom = Math.Max(0, startZoom); zoom <= endZoom; zoom++)
            {
                int x1, x2, y1, y2;
                getRange(zoom, out x1, out x2, out y1, out y2);
                for (int y = y1; y <= y2; y++)
                {
                    for (int x = x1; x <= x2; x++)
                    {
                        yield return m_map.CreateileParameters(Environment, zoom, x, y);
                    }
                }
            }
        }

        void getRange(int zoom, out int x1, out int x2, out int y1, out int y2)
        {
            x1 = TilesCalculator.GetTileNumX(Math.Min(Longitude1, Longitude2), zoom);
            x2 = TilesCalculator.GetTileNumX(Math.Max(Longitude1, Longitude2), zoom);
            y1 = TilesCalculator.GetTileNumY(Math.Max(Latitude1, Latitude2), zoom);
            y2 = TilesCalculator.GetTileNumY(Math.Min(Latitude1, Latitude2), zoom);
        }
    }
}
