/*
 * Draws a cluster marker: a half-transparent grey ellipse filling a precomputed screen rectangle,
 * with the number of grouped objects centred in it. It also keeps the grouped context-menu objects
 * for the caller.
 */
using System.Collections.Generic;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using CM = GALVETIX.Map.Common.Geometric;
using System.Windows.Media;
using System.Windows;
using System.Globalization;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class MapObjectGroup : MapObject
    {
        static SolidColorBrush s_backBrush = new SolidColorBrush(Color.FromArgb(127, 127, 127, 127));

        protected Rect m_rect;
        private FormattedText m_ftext;


        public IList<IContextMenuObject> ContextMenuObjects;

        public MapObjectGroup(IList<IContextMenuObject> objects, double latitude, double longitude, Rect rect, int count) : base(latitude, longitude)
        {
            m_rect = rect;
            // The count text is formatted once here, so the marker does not change after
            // construction.
            m_ftext = new FormattedText(string.Format("{0}", count), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(SystemFonts.IconFontFamily.Source), SystemFonts.IconFontSize, SystemColors.InfoTextBrush);
            ContextMenuObjects = objects;
        }

        /// <summary>
        /// Ignores mapBounds, drawingRects and point, and always returns m_rect so the caller can
        /// treat that area as occupied.
        /// </summary>
        protected override Rect DerivativeDraw(Rect mapBounds, List<Rect> drawingRects, CM.TilePointInt point, DrawingContext drawingContext, object obj)
        {
            Point center = new Point(m_rect.X + m_rect.Width / 2, m_rect.Y + m_rect.Height / 2);
            drawingContext.DrawEllipse(s_backBrush, null, center, m_rect.Width / 2, m_rect.Height / 2);
            drawingContext.DrawText(m_ftext, new Point(center.X - m_ftext.Width / 2, center.Y - m_ftext.Height / 2));
            return m_rect;
        }

        protected override double GetDrawLevel()
        {
            return 0d;
        }
    }
}
