/*
 * Draws the map's horizontal scale bar and its label. The base class's calc decides whether there
 * is anything to draw and fills m_x1, m_x2 and m_y; getText supplies the label. The static pen,
 * brush, typeface and font size are shared by every ruler and can be replaced to restyle it.
 */
using GALVETIX.Map.Common.Geometric;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using FormattedText = System.Windows.Media.FormattedText;

namespace GALVETIX.Map.Wpf.Engine
{
    public class MapRuler : Common.Tiles.MapRulerBase
    {
        public static Pen RulerPen { get; set; }
        public static Brush TextBrush { get; set; }
        public static Typeface TextTypeface { get; set; }
        public static double FontSize { get; set; }

        /// <summary>
        /// Sets default styles once before first use; the pen is frozen, so it is immutable and
        /// shareable across threads.
        /// </summary>
        static MapRuler()
        {
            RulerPen = new Pen(Brushes.Black, 2);
            RulerPen.Freeze();
            TextBrush = Brushes.Black;
            TextTypeface = new Typeface("Verdana");
            FontSize= 10;
        }


        public MapRuler(Common.Tiles.MapRenderBase mapRender) : base(mapRender)
        {
            
        }



        /// <summary>
        /// The end ticks (6 px tall) are drawn only for pens thinner than 3 px. If the pen is
        /// thicker than the text height, the label is centred vertically on the line; otherwise its
        /// bottom sits half a pen width above the line. Example: text height 12 and thickness 2
        /// give y = m_y - 13.
        /// </summary>
        internal void Draw(DrawingContext drawingContext)
        {
            if(!calc())
            { return; }

            drawingContext.DrawLine(RulerPen, new Point(m_x1, m_y), new Point(m_x2, m_y));
            if (RulerPen.Thickness < 3)
            {
                drawingContext.DrawLine(RulerPen, new Point(m_x1, m_y-3), new Point(m_x1, m_y+3));
                drawingContext.DrawLine(RulerPen, new Point(m_x2, m_y-3), new Point(m_x2, m_y+3));
            }
            var formattedText = new FormattedText(base.getText(), System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, TextTypeface, FontSize, TextBrush);
            if (RulerPen.Thickness > formattedText.Height)
            {
                drawingContext.DrawText(formattedText, new Point(m_x1+3, m_y - formattedText.Height/2));
            }
            else
            {
                drawingContext.DrawText(formattedText, new Point(m_x1 + 3, m_y - (formattedText.Height + RulerPen.Thickness/2)));
            }
        }
    }
}
