using System.Windows.Media;

using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;

using WpfVector = System.Windows.Vector; 

namespace GALVETIX.Map.Wpf.UI.Download
{
    /// <summary>
    /// WPF Render for BulkDownloader based on the assigned coordinates
    /// </summary>
    public class BulkDownloaderRenderBaseWpf: BulkDownloaderRenderBase



    {
        public BulkDownloaderRenderBaseWpf(MapRender map, BulkDownloadsTask task): base(map, task)
        {
            // Transparent by default, so subclasses draw only outlines unless they set a fill, as
            // the progress overlay does with red.
            RegionBrush = Brushes.Transparent;
        }


        #region properties
        /// <summary>
        /// Border Pen
        /// </summary>
        public Pen RegionPen { set; get; }

        /// <summary>
        /// Interior of the region
        /// </summary>
        public Brush RegionBrush { set; get; }
        #endregion properties

        #region methods


        /// <summary>
        /// Paint the rectangle
        /// </summary>
        /// <param name="drawing"> Drawing context of rendering</param>
        /// <param name="x">Upper left x coordinate</param>
        /// <param name="y">Left upper y coordinate</param>
        /// <param name="widht"> Width</param>
        /// <param name="height">Height</param>
        override protected void drawRectangle(object drawing, double x, double y, double widht, double height)
        {
            (drawing as DrawingContext).DrawRectangle(this.RegionBrush, this.RegionPen, new System.Windows.Rect(x, y, widht, height));
        }





        #endregion methods
    }
}
