/*
 * Marks on the map the tile a bulk download reported most recently. Add converts a tile position
 * into a geographic rectangle, replaces the single stored rectangle and asks the map to repaint.
 * Both Draw overloads draw that one rectangle with a red pen and red fill unless the render is
 * disabled.
 */
using System.Windows.Media;

using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;

using WpfVector = System.Windows.Vector; 



namespace GALVETIX.Map.Wpf.UI.Download
{
    public class BulkDownloaderProgressTilesRender : BulkDownloaderRenderBaseWpf, IMapCustomContent
    {
        #region constructor/destructor
        public BulkDownloaderProgressTilesRender(MapRender map, BulkDownloadsTask task): base(map, task)
        {
            // Both values are taken from the static defaults, which replaces the transparent fill
            // that the base constructor sets.
            RegionPen = DefaultRegionPen;
            RegionBrush = DefaultRegionBrush;
        }

        static BulkDownloaderProgressTilesRender()
        {
            DefaultRegionPen = new Pen(Brushes.Red, 1);
            // Frozen so the shared pen is immutable and usable from any thread.
            DefaultRegionPen.Freeze();


            DefaultRegionBrush = Brushes.Red;
        }
        #endregion constructor/destructor

        #region properties

        /// <summary>
        /// Border Pen
        /// </summary>
        public static Pen DefaultRegionPen
        {
            get; set;
        }

        /// <summary>
        /// Border Brush
        /// </summary>
        public static Brush DefaultRegionBrush
        {
            get; set;
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Only one tile is kept: each Add overwrites the previous one, so the map shows just the
        /// latest tile.
        /// </summary>
        private geoRegion m_tile;


        /// <summary>
        /// Upload a tile
        /// </summary>
        /// <param name="tileParameters">Position of upload tile</param>
        public void Add(TileParametersBase tileParameters)
        {
            // The corners (TileX, TileY) and (TileX+1, TileY+1) bound the tile at its zoom, in
            // latitude and longitude.
            double latitude1 = TilesCalculator.GetLatitudeFromY(tileParameters.TileY, tileParameters.Zoom);
            double longitude1 = TilesCalculator.GetLongitudeFromX(tileParameters.TileX, tileParameters.Zoom);

            double latitude2 = TilesCalculator.GetLatitudeFromY(tileParameters.TileY + 1, tileParameters.Zoom);
            double longitude2 = TilesCalculator.GetLongitudeFromX(tileParameters.TileX + 1, tileParameters.Zoom);

            m_tile = new geoRegion(latitude1, longitude1, latitude2, longitude2, tileParameters.Zoom);
            // Repaint so the newly marked tile appears.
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

            // The field is read once, so both corners come from the same stored rectangle.
            var region = m_tile;
            drawRegion(mapRender, drawingContext, region.Latitude1, region.Longitude1, region.Latitude2, region.Longitude2);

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
            if (!m_enabled)
            {
                return;
            }



            // Same as the two-argument overload; obj is ignored.
            var region = m_tile;
            drawRegion(mapRender, drawingContext, region.Latitude1, region.Longitude1, region.Latitude2, region.Longitude2);

        }
    }
}
