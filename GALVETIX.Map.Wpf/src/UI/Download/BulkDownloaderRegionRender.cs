/*
 * Draws the rectangular area of a bulk tile download task on the map as custom map content, using
 * a pen taken from a shared default.
 */
using System.Windows.Media;

using GALVETIX.Map.Wpf.Engine;

using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;

namespace GALVETIX.Map.Wpf.UI.Download
{
    public class BulkDownloaderRegionRender : BulkDownloaderRenderBaseWpf, IMapCustomContent
    {
        static BulkDownloaderRegionRender()
        {
            DefaultRegionPen = new Pen(Brushes.Yellow, 4);
            // Freezing makes the default pen read-only, so every renderer can share one instance.
            DefaultRegionPen.Freeze();
        }

        public static Pen DefaultRegionPen { get; set; }		
		
        public BulkDownloaderRegionRender(MapRender map, BulkDownloadsTask task): 
            base(map, task)
        {
            // Only the default current at construction is used; reassigning DefaultRegionPen later
            // affects only renderers created afterwards.
            this.RegionPen = DefaultRegionPen;
        }

        public void Draw(MapRender mapRender, DrawingContext drawingContext)
        {
            this.drawRegion(mapRender, drawingContext, m_task.Latitude1, m_task.Longitude1, m_task.Latitude2, m_task.Longitude2);
        }

        public void Draw(MapRender mapRender, DrawingContext drawingContext, object obj)
        {
            this.drawRegion(mapRender, drawingContext, m_task.Latitude1, m_task.Longitude1, m_task.Latitude2, m_task.Longitude2);
        }
    }
}
