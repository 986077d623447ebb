/*
 * Builds and draws an outline preview of the tiles a bulk download would fetch. Init takes a zoom
 * range and turns each of the task's tiles in that range into a geographic rectangle. It caps the
 * work at 10000 tiles by lowering the end zoom, stores the rectangles and asks the map to repaint.
 * The map then calls Draw, which outlines the stored rectangles that are close enough to the
 * current map zoom.
 */
using System.Collections.Generic;
using System.Windows.Media;

using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;

using WpfVector = System.Windows.Vector;


namespace GALVETIX.Map.Wpf.UI.Download
{
    public class BulkDownloaderPreviewTilesRender : BulkDownloaderRenderBaseWpf, IMapCustomContent
    {

        #region constructor/destructor
        public BulkDownloaderPreviewTilesRender(MapRender map, BulkDownloadsTask task)
            : base(map, task)
        {
            // Each instance copies the static pen when it is constructed, so assigning
            // DefaultRegionPen later does not affect renders that already exist.
            RegionPen = DefaultRegionPen;
        }

        static BulkDownloaderPreviewTilesRender()
        {
            DefaultRegionPen = new Pen(Brushes.RoyalBlue, 1);
            // Freezing makes the shared pen immutable, so one instance can serve every render and
            // any thread.
            DefaultRegionPen.Freeze();
        }
        #endregion constructor/destructor

        #region properties

        /// <summary>
        /// Border Pen
        /// </summary>
        public static Pen DefaultRegionPen { get; set; }
        #endregion properties

        #region methods


        /// <summary>
        /// Rectangles built by the last Init call; each Init clears and refills the list.
        /// </summary>
        private readonly List<geoRegion> m_tiles = new List<geoRegion>();


        /// <summary>
        /// For rendering custom content created
        /// Pre-compute and store all of the necessary values
        /// </summary>
        /// <param name="startZoom"> Start min zoom</param>
        /// <param name="endZoom"> End max zoom</param>
        public override void Init(int startZoom, int endZoom)
        {
            m_startZoom = startZoom;
            m_endZoom = endZoom;
            m_tiles.Clear();

            // A disabled preview returns with the list just emptied and does not invalidate the
            // map.
            if (!m_enabled)
            {
                return;
            }

            // Zoom 0 is never previewed, so a start of 0 (which the window passes) becomes 1.
            if (m_startZoom < 1)
            {
                m_startZoom = 1;
            }

            //Limit the number of preview tiles to prevent freezes
            long tilesCount = m_task.CalcTotalTilesCount(m_startZoom, m_endZoom);
            // Example: if zooms 1 to 12 exceed 10000 tiles, the end zoom drops to 11, then 10, and
            // so on until the count is 10000 or fewer; m_endZoom keeps the lowered value.
            while (tilesCount > 10000)
            {
                tilesCount = m_task.CalcTotalTilesCount(m_startZoom, --m_endZoom);
            }

            foreach (TileParametersBase tp in m_task.GetTiles(m_startZoom, m_endZoom))
            {
                if (tp.Zoom < 1)
                {
                    continue;
                }
                // The corners (TileX, TileY) and (TileX+1, TileY+1) bound the tile, in latitude
                // and longitude, at the tile's own zoom.
                double latitude1 = TilesCalculator.GetLatitudeFromY(tp.TileY, tp.Zoom);
                double longitude1 = TilesCalculator.GetLongitudeFromX(tp.TileX, tp.Zoom);

                double latitude2 = TilesCalculator.GetLatitudeFromY(tp.TileY + 1, tp.Zoom);
                double longitude2 = TilesCalculator.GetLongitudeFromX(tp.TileX + 1, tp.Zoom);


                m_tiles.Add(new geoRegion(latitude1, longitude1, latitude2, longitude2, tp.Zoom));
            }

            m_map.Invalidate();
        }

        /// <summary>
        /// Draw the custom content
        /// </summary>
        /// <param name="mapRender"> Map render</param>
        /// <param name="drawingContext"> Drawing content</param>
        public void Draw(MapRender mapRender, DrawingContext drawingContext)
        {

            if (!m_enabled)
            {
                return;
            }
            foreach (var region in m_tiles)
            {
                // Tiles more than four levels deeper than the map are skipped; at map zoom 3,
                // levels up to 7 are drawn and levels 8 and above are not.
                if (region.Level > mapRender.Zoom+4)
                {
                    continue;
                }
                drawRegion(mapRender, drawingContext, region.Latitude1, region.Longitude1, region.Latitude2, region.Longitude2);
            }


        }
        #endregion methods


        /// <summary>
        /// Draw the custom content 
        /// </summary>
        /// <param name="mapRender">Render map</param>
        /// <param name="drawingContext">Drawing context</param>
        /// <param name="obj">Object</param>
        public void Draw(MapRender mapRender, DrawingContext drawingContext, object obj)
        {
            // Uses the same filtering and drawing as the two-argument overload; obj is not used.
            if (!m_enabled)
            {
                return;
            }
            foreach (var region in m_tiles)
            {
                //The limitation of visibility
                if (region.Level > mapRender.Zoom+4)
                {
                    continue;
                }
                drawRegion(mapRender, drawingContext, region.Latitude1, region.Longitude1, region.Latitude2, region.Longitude2);
            }
        }

    }
}
