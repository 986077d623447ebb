/*
 * Draws a measured polyline on a WPF DrawingContext and lets a click on a small cancel icon clear
 * it. The geographic points come from the inherited m_points list and are projected through the
 * render's GeoToPoint on every draw, so the line follows pans and zooms. When Distance is
 * positive, Draw places a half-transparent label with Text and the cancel image at the last point.
 * OnMouseUp rebuilds the same label geometry to hit-test that icon. The font and offsets in the
 * two methods must stay in step, or the clickable area drifts away from the drawn icon.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Tiles;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GALVETIX.Map.Wpf.Engine
{
    public class MapOdometer: MapOdometerBase
    {
        /// <summary>
        /// Pack URI into the GALVETIX.Map.Wpf assembly's resources; GetCancelImage loads it lazily.
        /// </summary>
        const string C_CANCEL_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/cancel.gif";
        /// <summary>
        /// Runs once before first use. Freezing makes the pens and brush immutable, so every
        /// odometer can share them and they can be used from any thread; replacing them through the
        /// setters affects all instances.
        /// </summary>
        static MapOdometer()
        {
            LinePen = new Pen (Brushes.Red ,2);
            LinePen.Freeze();

            RectPen = new Pen(Brushes.Red, 0.5);
            RectPen.Freeze();

            RectBrush = new SolidColorBrush(Colors.White);
            RectBrush.Opacity = 0.5;
            RectBrush.Freeze();
        }

        public static Pen LinePen { get; set; }
        public static Pen RectPen { get; set; }
        public static Brush RectBrush { get; set; }
        /// <summary>
        /// Decoded icon cache; stays null until the first Draw that shows a label.
        /// </summary>
        private BitmapImage m_cancelImage;

        public MapOdometer(MapRenderBase mapRender) : base(mapRender)
        {
           
        }

      
        /// <summary>
        /// Each iteration projects the current point and, from the second point on, projects the
        /// previous one again to draw the joining segment. With 3 points this gives 2 lines and 3
        /// dots. After the loop p holds the last point's screen position, which anchors the label.
        /// </summary>
        public void Draw(DrawingContext drawingContext)
        {
            if (m_points.Count == 0) return;
            Point p;
            p = new Point();
            for(int i =0; i< m_points.Count; i++)
            {
                TilePointInt pti = m_mapRender.GeoToPoint(m_points[i].Latitude, m_points[i].Longitude);
                p = new Point(pti.X, pti.Y);
                if (i > 0)
                {
                    TilePointInt pti_prev = m_mapRender.GeoToPoint(m_points[i - 1].Latitude, m_points[i - 1].Longitude);
                    Point p_prev = new Point(pti_prev.X, pti_prev.Y);
                    drawingContext.DrawLine(LinePen, p_prev, p);
                }
                // The dot (radius 2) is drawn after the segment so it sits on top of the segment's
                // end.
                drawingContext.DrawEllipse(Brushes.Red, LinePen, p, 2, 2);

            }

            if(Distance > 0)
            {
                var cancelImage = GetCancelImage();
                var formattedText = new FormattedText(Text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface("Verdana"), 12, System.Windows.Media.Brushes.Black);

                // The box is 15 px wider than the text to make room for the icon. Example: text 60
                // px wide gives a 75 px box, and the 11x11 icon starts at x+60 and ends at x+71,
                // inside the box.
                Rect rc = new Rect(p.X, p.Y, formattedText.Width+15, formattedText.Height);
                Rect rc_close = new Rect(p.X + formattedText.Width, p.Y, 11, 11);

                // Background first, then text, then icon, so each layer overlays the one before
                // it.
                drawingContext.DrawRectangle(RectBrush, RectPen ,rc);
                drawingContext.DrawText(formattedText, p);
                drawingContext.DrawImage(cancelImage, rc_close);
            }
        }

        /// <summary>
        /// Hit-tests the icon area using the same Verdana 12 layout as Draw. The test is strict on
        /// every edge: x between p.X+width and p.X+width+11, y between p.Y and p.Y+text height.
        /// With fewer than two points there is no label to hit. Setting Handled keeps the click
        /// from reaching later handlers that ignore handled events.
        /// </summary>
        internal void OnMouseUp(MouseButtonEventArgs e, MapControl control)
        {
            if (control is not null)
            {
                if (m_points.Count < 2) return;
                Point p;
                p = new Point();
                
                TilePointInt pti = m_mapRender.GeoToPoint(m_points[m_points.Count - 1].Latitude, m_points[m_points.Count - 1].Longitude);
                p = new Point(pti.X, pti.Y);

                var formattedText = new FormattedText(Text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface("Verdana"), 12, System.Windows.Media.Brushes.Black);

                Rect rc = new Rect(p.X, p.Y, formattedText.Width + 15, formattedText.Height);

                if (e.GetPosition(control).X > p.X + formattedText.Width)
                {
                    if (e.GetPosition(control).X < p.X + formattedText.Width + 11)
                    {
                        if (e.GetPosition(control).Y > p.Y)
                        {
                            if (e.GetPosition(control).Y < p.Y + rc.Height)
                            {
                                control.Map.Odometer.Reset();
                                e.Handled = true;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Decodes the icon only once per instance and reuses it on later draws; the 10x10 bitmap
        /// is scaled into the 11x11 close rectangle.
        /// </summary>
        private ImageSource GetCancelImage()
        {
            if(m_cancelImage is null)
            {
                m_cancelImage = LoadImage(C_CANCEL_IMAGE_PATH, 10, 10);
            }
            return m_cancelImage;
        }
        /// <summary>
        /// DecodePixelWidth/Height must be set between BeginInit and EndInit so the decoder
        /// produces the bitmap at that size.
        /// </summary>
        private BitmapImage LoadImage(string uriString, int width, int height)
        {
            Uri uri = new Uri(uriString);
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = uri;
            image.DecodePixelHeight= height;
            image.DecodePixelWidth= width;
            image.EndInit();
            return image;
        }
    }
}
