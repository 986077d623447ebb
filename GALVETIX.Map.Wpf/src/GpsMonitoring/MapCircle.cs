/*
 * Draws a circular zone on the 2D map and lets it be edited through IEditable. The metre radius is
 * turned into a degree bounding box, projected to screen points by MapRender, and drawn as an
 * ellipse with a radius line, handle marks and a "km" label. Normal mode reads centre and radius
 * from ServerObject, which must be a Circle, while edit mode draws the public Center and Radius
 * fields that MoveCenter, MovePoint and mouse-up change. Update sets colours and geometry and
 * takes a one-time backup of the server values that Cancel restores, with m_editing keeping later
 * calls from overwriting it.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D;
using GALVETIX.Shared;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class MapCircle : IEditable
    {
        protected static Brush s_editModeBrush = new SolidColorBrush(Color.FromArgb(20, Colors.BlueViolet.R, Colors.BlueViolet.G, Colors.BlueViolet.B));
        protected static Brush s_foregroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 26, 26, 26));
        protected static Pen s_editModePen = new Pen(new SolidColorBrush(Colors.Red), 1.0);

        protected MapPoint m_backup;
        protected double m_backupRadius;
        protected bool m_editing;
        protected bool m_fillRegion;
        protected SolidColorBrush m_brush;
        protected Pen m_pen;

        public MapPoint Center;
        public double Radius;

        protected bool firstClick;
        protected FormattedText m_ftext;

        /// <summary>
        /// fillTransparency works as a percentage turned into alpha: 0 gives 255, 40 gives 255 −
        /// 102 = 153, and 100 gives 0.
        /// </summary>
        public static MapCircle Create(object obj, MapPoint centerMapPoint, double radius, System.Drawing.Color colorValue, bool fillRegion, byte fillTransparency)
        {
            Color color = Color.FromArgb((byte)(255.0 - 2.55 * fillTransparency), colorValue.R, colorValue.G, colorValue.B);
            return new MapCircle(obj, centerMapPoint, radius, fillRegion, color);
        }

        public object ServerObject { get; set; }
        public bool IsInEditMode { get; set; }

        /// <summary>
        /// Both casts yield null when ServerObject is not a Circle, so reading either property then
        /// throws NullReferenceException; normal-mode drawing and the backup depend on them.
        /// </summary>
        public MapPoint center { get => (ServerObject as Circle).Center; }
        public double radius { get => (ServerObject as Circle).Radius; }
        Action action;


        public MapCircle(Object obj, MapPoint mapCenter, double radius, bool fillRegion, Color color)
        {
            // firstClick lets the first mouse-up place the centre; ServerObject is set before
            // Update because Update's backupIfNeeded call reads the server circle.
            firstClick = true;
            ServerObject = obj;
            Update(mapCenter, radius, fillRegion, color);
            Center = mapCenter;
            Radius = radius;
        }

        public virtual void Draw(MapRender mapRender, DrawingContext drawingContext, Map2DContext mapWgt)
        {
            if (IsInEditMode)
            {
                DrawEditMode(mapRender, drawingContext);
                return;
            }
            DrawNormalMode(mapRender, drawingContext);
        }

        protected void DrawNormalMode(MapRender mapRender, DrawingContext drawingContext)
        {
            // The metre radius becomes latitude and longitude offsets at the centre's latitude;
            // projecting the box corners gives separate horizontal and vertical half-axes, so the
            // circle is drawn as an ellipse in screen space.
            double diffCy = GPSUtils.MetersToDegreesLat(center.Latitude, radius);
            double diffCx = GPSUtils.MetersToDegreesLon(center.Latitude, radius);
            // The anonymous object is used as a plain holder for the four edges of the circle's
            // bounding box in latitude/longitude.
            var boundsGeo = new { South = center.Latitude - diffCy, West = center.Longitude - diffCx,
                       North = center.Latitude + diffCy, East = center.Longitude + diffCx };

            System.Windows.Point p1 = new Point(mapRender.GeoToPoint(boundsGeo.South, boundsGeo.West).X, mapRender.GeoToPoint(boundsGeo.South, boundsGeo.West).Y);

            System.Windows.Point p2 = new Point(mapRender.GeoToPoint(boundsGeo.North, boundsGeo.West).X, mapRender.GeoToPoint(boundsGeo.North, boundsGeo.West).Y);
            System.Windows.Point p3 = new Point(mapRender.GeoToPoint(boundsGeo.North, boundsGeo.East).X, mapRender.GeoToPoint(boundsGeo.North, boundsGeo.East).Y);

            // deltaX is half the projected width from north-west to north-east, and deltaY is half
            // the height from south-west to north-west.
            var deltaX = Math.Abs(p3.X - p2.X) / 2;
            var deltaY = Math.Abs(p2.Y - p1.Y) / 2;

            System.Windows.Point drawCenter = new Point(mapRender.GeoToPoint(center.Latitude, center.Longitude).X, mapRender.GeoToPoint(center.Latitude, center.Longitude).Y);
            // A circle whose screen half-width is 10 pixels or less is not drawn at all.
            if (deltaX > 10)
            {
                drawingContext.DrawEllipse(m_brush, m_pen, drawCenter, deltaX, deltaY);
                // The radius line runs from the centre to the east edge of the box.
                drawingContext.DrawLine(m_pen, drawCenter, new Point(p3.X, drawCenter.Y));

                //Отрисовка точек
                drawingContext.DrawEllipse(m_pen.Brush, m_pen, new Point(drawCenter.X, drawCenter.Y), 2, 2);
                drawingContext.DrawEllipse(m_pen.Brush, m_pen, new Point(p3.X, drawCenter.Y), 2, 2);

                // Radius is in metres, so 2500 becomes "2.5 km", rounded to three decimals and
                // formatted with the current culture.
                string txt = Math.Round(radius / 1000, 3).ToString() + " km";
                m_ftext = new FormattedText(txt, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(SystemFonts.IconFontFamily.Source), 14, SystemColors.InfoTextBrush);
                m_ftext.SetFontWeight(System.Windows.FontWeights.SemiBold);
                m_ftext.SetForegroundBrush(s_foregroundBrush);
                var width = m_ftext.Width;

                // The label is drawn only when the radius line is more than 10% longer than the
                // text, so a 50-pixel label needs deltaX above 55; it is centred on the middle of
                // the radius line, 20 pixels above it.
                if (width * 1.1 < deltaX)
                {
                    drawingContext.DrawText(m_ftext, new Point(drawCenter.X + deltaX / 2 - width / 2, drawCenter.Y - 20));
                }
            }
        }

        /// <summary>
        /// Uses the same projection as normal mode but from the editable Center and Radius, with no
        /// size threshold, so the circle and label stay visible at any zoom.
        /// </summary>
        protected void DrawEditMode(MapRender mapRender, DrawingContext drawingContext)
        {

            double diffCy = GPSUtils.MetersToDegreesLat(Center.Latitude, Radius);
            double diffCx = GPSUtils.MetersToDegreesLon(Center.Latitude, Radius);
            var boundsGeo = new { South = Center.Latitude - diffCy, West = Center.Longitude - diffCx,
                       North = Center.Latitude + diffCy, East = Center.Longitude + diffCx };

            System.Windows.Point p1 = new Point(mapRender.GeoToPoint(boundsGeo.South, boundsGeo.West).X, mapRender.GeoToPoint(boundsGeo.South, boundsGeo.West).Y);

            System.Windows.Point p2 = new Point(mapRender.GeoToPoint(boundsGeo.North, boundsGeo.West).X, mapRender.GeoToPoint(boundsGeo.North, boundsGeo.West).Y);
            System.Windows.Point p3 = new Point(mapRender.GeoToPoint(boundsGeo.North, boundsGeo.East).X, mapRender.GeoToPoint(boundsGeo.North, boundsGeo.East).Y);

            var deltaX = Math.Abs(p3.X - p2.X) / 2;
            var deltaY = Math.Abs(p2.Y - p1.Y) / 2;

            System.Windows.Point drawCenter = new Point(mapRender.GeoToPoint(Center.Latitude, Center.Longitude).X, mapRender.GeoToPoint(Center.Latitude, Center.Longitude).Y);

            drawingContext.DrawEllipse(s_editModeBrush, s_editModePen, drawCenter, deltaX, deltaY);
            drawingContext.DrawLine(s_editModePen, drawCenter, new Point(p3.X, drawCenter.Y));

            var img = Images.GetPathMapWhiteImage();
            // The same image marks the east end of the radius line and the centre, its top-left
            // corner placed 10 pixels up and left of each point.
            Rect rectCircle = new Rect(p3.X - 10, drawCenter.Y - 10, img.Width, img.Height);
            drawingContext.DrawImage(img, rectCircle);
            //Точка центра
            Rect rectCenter = new Rect(drawCenter.X - 10, drawCenter.Y - 10, img.Width, img.Height);
            drawingContext.DrawImage(img, rectCenter);

            string txt = Math.Round(Radius/1000, 3).ToString() + " km";
            m_ftext = new FormattedText(txt, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(SystemFonts.IconFontFamily.Source), 14, SystemColors.InfoTextBrush);
            m_ftext.SetFontWeight(System.Windows.FontWeights.SemiBold);
            m_ftext.SetForegroundBrush(s_foregroundBrush);
            var width = m_ftext.Width;
            drawingContext.DrawText(m_ftext, new Point(drawCenter.X + deltaX / 2 - width / 2, drawCenter.Y - 20));
        }

        /// <summary>
        /// Stores the server circle's centre and radius once per editing session; later calls do
        /// nothing until CancelEditing clears m_editing.
        /// </summary>
        protected virtual void backupIfNeeded()
        {
            if (m_editing)
                return;

            m_backup = center;
            m_backupRadius = radius;
            m_editing = true;
        }

        #region IEditable
        public GeoPoint GetCenter()
        {
            return new GeoPoint(Center.Latitude, Center.Longitude);
        }

        /// <summary>
        /// offset is an absolute position here: the centre is moved to it, not shifted by it.
        /// </summary>
        public void MoveCenter(GeoPoint offset)
        {
            Center = new MapPoint(offset.Latitude, offset.Longitude);
        }

        public void MovePoint(int from, GeoPoint offset)
        {

            // The radius comes from GPSUtils.CalcDelta scaled by 1000 and is then clamped to the
            // range Circle.MinRadius to Circle.MaxRadius; the from index is not used.
            double delta = GPSUtils.CalcDelta(Center.Latitude, offset.Longitude, Center.Latitude, Center.Longitude) * 1000;
            delta = Math.Max(delta, Circle.MinRadius);
            delta = Math.Min(delta, Circle.MaxRadius);
            Radius = delta;
        }

        public void Update(MapPoint mapCenter, double radius, bool fillRegion, Color color)
        {
            m_fillRegion = fillRegion;
            // With fill on and a fully opaque colour (fillTransparency 0 in Create), the outline
            // uses a fixed colour instead of the fill colour; otherwise it uses the colour at full
            // alpha. Without fill m_brush is null, and DrawEllipse then draws only the outline.
            m_pen = fillRegion && color.A == 255 ? new Pen(new SolidColorBrush(Color.FromArgb(255, 255, 74, 225)), 1.0) : new Pen(new SolidColorBrush(Color.FromArgb(255, color.R, color.G, color.B)), 1.0);
            if (fillRegion)
            {
                m_brush = new SolidColorBrush(color);
            }
            else
                m_brush = null;

            Center = mapCenter;
            Radius = radius;

            // Runs on every Update, including construction, but only the first call in a session
            // takes the backup.
            backupIfNeeded();
        }

        /// <summary>
        /// A click only makes sure a backup exists before editing changes anything.
        /// </summary>
        public void LeftButtonMouseClick(GeoPoint pt) { backupIfNeeded(); }

        public void LeftButtonMouseClick(GeoPoint pt, Guid model2DGuid)
        {
            backupIfNeeded();
        }

        public void RightButtonMouseClick() { }

        public virtual void LeftButtonMouseUp(GeoPoint pt)
        {
            // Only the first mouse-up after construction moves the centre to the pointer, and it
            // changes Center's fields in place.
            if (firstClick)
            {
                Center.Latitude = pt.Latitude;
                Center.Longitude = pt.Longitude;
                firstClick = false;
            }
        }

        public void Cancel()
        {
            // CancelEditing must run first so that the Update below can take a fresh backup.
            CancelEditing();

            // Restoring rebuilds the colour from the current brush; with no fill it passes
            // the current outline colour.
            if (m_backup != null)
            {
                Color bgcolor = m_brush == null ? ((SolidColorBrush)m_pen.Brush).Color : m_brush.Color;
                // Update restores the backed-up geometry and then calls backupIfNeeded, which sets
                // m_editing again and re-reads the server circle.
                Update(m_backup, m_backupRadius, m_fillRegion, bgcolor);
            }
        }

        public void CancelEditing()
        {
            m_editing = false;
        }

        public List<GeoPoint> GetPoints()
        {
            throw new NotImplementedException();
        }

        Action IEditable.AddToRenderer()
        {
            // Returns whatever InitAddToRenderer stored, or null if it was never called.
            return action;
        }

        internal void InitAddToRenderer(Action action)
        {
            this.action = action;
        }

        public virtual void CreateEditingObject(Func<bool> beforeSave, Action beforeCancel, IPointSet set = null)
        {
            // Installs an EditingCircle as the global editing object, replacing any previous one;
            // set is ignored, and ServerObject is passed as null if it is not an IBaseGPSObject.
            EditingProvider.Instance.EditingObject = new EditingCircle(this ,beforeSave, beforeCancel, ServerObject as IBaseGPSObject);
        }
        #endregion
    }
}
