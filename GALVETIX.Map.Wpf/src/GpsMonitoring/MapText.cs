/*
 * Draws a text label below a map point, and Create can pair it with a MapImage through
 * LinkedObject. Each draw builds a candidate rectangle under the point and pushes it below any
 * rectangle already drawn. It then paints a tinted background and the text if the result lies
 * within the map bounds. The returned rectangle lets the caller add it to drawingRects so that
 * later labels avoid it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using CM = GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class MapText : MapObject
    {
        /// <summary>
        /// Subtracting a colour whose only non-zero channel is alpha 105 lowers InfoColor's alpha
        /// by 105, for example from 255 to 150, and leaves its RGB unchanged.
        /// </summary>
        static SolidColorBrush s_backBrush = new SolidColorBrush(System.Windows.SystemColors.InfoColor - new Color() { A = 105});

        protected string m_text;
        protected double m_width;
        protected double m_height;
        protected FormattedText m_ftext;


        public MapText(string text, double latitude, double longitude, double width, double height) : base(latitude, longitude)
        {
            m_text = text;
            m_width = width;
            m_height = height;

            m_ftext = new FormattedText(m_text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(SystemFonts.IconFontFamily.Source), SystemFonts.IconFontSize, SystemColors.InfoTextBrush);
        }

        public static MapText Create(string text, MapImage mapImage)
        {
            MapText mapText = new MapText(text, mapImage.Latitude, mapImage.Longitude, mapImage.Width, mapImage.Height);
            // Links both ways, so DisableDrawLinkedObject on either object hides the other.
            mapText.LinkedObject = mapImage;
            mapImage.LinkedObject = mapText;
            return mapText;
        }

        public void Update(double latitude, double longitude, string name)
        {
            Longitude = longitude;
            Latitude = latitude;
            m_text = name;
            // FormattedText is rebuilt whenever the text changes, because its size sets the label
            // rectangle.
            m_ftext = new FormattedText(m_text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(SystemFonts.IconFontFamily.Source), SystemFonts.IconFontSize, SystemColors.InfoTextBrush);
        }

        public void UpdateText(string name)
        {
            m_text = name;
            m_ftext = new FormattedText(m_text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(SystemFonts.IconFontFamily.Source), SystemFonts.IconFontSize, SystemColors.InfoTextBrush);
        }

        protected override Rect DerivativeDraw(Rect mapBounds, List<Rect> drawingRects, CM.TilePointInt point, DrawingContext drawingContext, object obj)
        {
            Rect rect;
            // obj must be a Tuple<int, bool>, otherwise tuple is null and the next line throws.
            // Item1 picks the gap below the point: 0 gives 12, 1 gives 18, 2 gives 22 and anything
            // else 32 pixels. The rectangle is 3 pixels wider than the text on each side.
            Tuple<int, bool> tuple = obj as Tuple<int, bool>;
            if (tuple.Item1 == 0)
            {
                rect = FindTextLocation(drawingRects, new Rect(point.X - m_ftext.Width / 2 - 3, point.Y + 12, m_ftext.Width + 6, m_ftext.Height), tuple.Item2);
            }
            else if (tuple.Item1 == 1)
            {
                rect = FindTextLocation(drawingRects, new Rect(point.X - m_ftext.Width / 2 - 3, point.Y + 18, m_ftext.Width + 6, m_ftext.Height), tuple.Item2);
            }
            else if (tuple.Item1 == 2)
            {
                rect = FindTextLocation(drawingRects, new Rect(point.X - m_ftext.Width / 2 - 3, point.Y + 22, m_ftext.Width + 6, m_ftext.Height), tuple.Item2);
            }
            else
            {
                rect = FindTextLocation(drawingRects, new Rect(point.X - m_ftext.Width / 2 - 3, point.Y + 32, m_ftext.Width + 6, m_ftext.Height), tuple.Item2);
            }

            // The text starts 3 pixels in from the rectangle's left edge to match that padding.
            Point point2 = new Point(rect.X + 3, rect.Y);
            if (mapBounds.IntersectsWith(rect) && !rect.IsEmpty)
            {
                drawingContext.DrawRectangle(s_backBrush, null, rect);
                drawingContext.DrawText(m_ftext, point2);
                return rect;
            }
            return Rect.Empty;
        }

        protected override double GetDrawLevel()
        {
            return 0.5;
        }

        /// <summary>
        /// Makes full passes over drawingRects, moving the rectangle to 1 pixel below each one it
        /// overlaps, until a pass finds no overlap; a label at y 100 that hits a rectangle whose
        /// bottom is 110 moves to 111. With showNotIntersectedText set, any overlap returns
        /// Rect.Empty instead, which hides the label.
        /// </summary>
        protected Rect FindTextLocation(List<Rect> drawingRects, Rect rect, bool showNotIntersectedText)
        {
            Rect rect2 = rect;
            bool result = true;
            while (result)
            {
                result = false;
                foreach (Rect rect3 in drawingRects)
                {
                    if (rect2.IntersectsWith(rect3))
                    {
                        if (showNotIntersectedText)
                        {
                            return Rect.Empty;
                        }
                        rect2.Y = rect3.Bottom + 1.0;
                        result = true;
                    }
                }
            }
            return rect2;
        }
    }
}
