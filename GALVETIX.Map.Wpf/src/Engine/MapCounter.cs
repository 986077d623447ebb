/*
 * Draws the map's zoom level and a download count as text in the top-left corner of a drawing
 * context. The styling lives in static properties shared by every instance, with defaults set in
 * the static constructor. Whether each part appears is read from the render's flags on every Draw
 * call.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.Engine
{
    public class MapCounter
    {
        #region private fields.

        private GALVETIX.Map.Common.Tiles.MapRenderBase m_mapRender;

        #endregion

        /// <summary>
        /// Интервал слева.
        /// </summary>
        public static double HorizontalMargin { get; set; }

        /// <summary>
        /// Интервал сверху.
        /// </summary>
        public static double VerticalMargin { get; set; }

        /// <summary>
        /// Цвет текста.
        /// </summary>
        public static Brush ZoomBrush { get; set; }

        /// <summary>
        /// Цвет счетчика.
        /// </summary>
        public static Brush CounterBrush { get; set; }

        /// <summary>
        /// Шрифт.
        /// </summary>
        public static Typeface TextTypeface { get; set; }

        /// <summary>
        /// Размер шрифта.
        /// </summary>
        public static double FontSize { get; set; }

        /// <summary>
        /// Number shown by the download counter; 0 hides it.
        /// </summary>
        public int Count { get; set; }

        static MapCounter()
        {
            HorizontalMargin = 3;
            VerticalMargin = 3;
            ZoomBrush = Brushes.Black;
            CounterBrush = Brushes.Red;
            TextTypeface = new Typeface("Verdana");
            FontSize = 12;
        }

        public MapCounter(GALVETIX.Map.Common.Tiles.MapRenderBase mapRender)
        {
            m_mapRender = mapRender;
            Count = 0;
        }
  
        /// <summary>
        /// Draws the zoom text at the margins when it is enabled. The count follows at the zoom
        /// text's width plus 10, or at the left margin if no zoom text was drawn; for example,
        /// margin 3 and zoom text 14 wide put the count at x = 27.
        /// </summary>
        internal void Draw(DrawingContext drawingContext)
        {
            FormattedText ft_zoom = null;

            if (m_mapRender.Flags.ShowZoomLevel)
            {
                ft_zoom = new FormattedText(m_mapRender.Zoom.ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, TextTypeface, FontSize, ZoomBrush);
                drawingContext.DrawText(ft_zoom, new Point(HorizontalMargin, VerticalMargin));
            }

            // The count is skipped when it is 0 or when the render's flags turn it off.
            if (Count == 0 || !m_mapRender.Flags.ShowDownloadCounter) return;

            var ft_count = new FormattedText(Count.ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, TextTypeface, FontSize, CounterBrush);
            double left = HorizontalMargin;
            if (ft_zoom != null)
                left += ft_zoom.Width + 10;
            drawingContext.DrawText(ft_count, new Point(left, VerticalMargin));
        }
    }
}
