/*
 * Draws a circular map region from a data object that carries latitude, longitude and a radius in
 * metres; distances reach GeoHelper in kilometres (radius / 1000). Each draw projects the centre
 * plus two points one radius away along longitude and latitude. The resulting ellipse may be wider
 * than it is tall after projection. Draw stores the shape and the screen positions of the centre
 * and radius handles. The TryGet methods hit-test against those stored values, so they reflect the
 * latest draw. Move and MoveRadius write new values back into the data object and call Update.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Tiles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Map.Wpf;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions
{
    public class CircleMapRegion<TDataObject> : MapRegion<TDataObject>
        where TDataObject : class, ICircleRegion
    {
        private EllipseGeometry m_editContour;
        private Point m_centerP;
        private Rect m_centerR;
        private Point m_addNodeCenter;
        private PathGeometry m_radiusLine;
        private int m_radius;

        private List<Geometry> m_lastDrawGeometry = new List<Geometry>();

        public int Radius
        {
            get { return m_radius; }
            // Refreshes GeoRect on every assignment, although UpdateGeoRect reads the centre and
            // radius from the data object.
            set 
            {
                m_radius = value;
                UpdateGeoRect();
            }
        }

        public CircleMapRegion(TDataObject obj, MapConfig mapConfig) : base(obj, mapConfig)
        { }

        public override Rect? GeoRect
        {
            get;
            protected set;
        }

        protected override void InitFromData(TDataObject obj)
        {
            m_geo = new GeoPoint(obj.Latitude, obj.Longitude);
            m_radius = obj.Radius;

            // Marks the region changed whenever the data object reports any property change, so
            // edits made elsewhere trigger a redraw.
            if (obj is INotifyPropertyChanged inpc)
            {
                inpc.PropertyChanged += (sender, args) =>
                {
                    Changed = true;
                };
            }

            UpdateGeoRect();
        }

        public override bool Draw(MapRender mapControl, DrawingContext drawingContext, TilePointInt point, DpiScale dpi)
        {
            // Cleared before the size check, so a region skipped as too small is not found by
            // ContainsPoint.
            m_lastDrawGeometry.Clear();

            var centerPoint = mapControl.GeoToPoint(Object.Latitude, Object.Longitude);
            m_centerP = new Point(centerPoint.X, centerPoint.Y);
            // Radius 1500 is passed as 1.5 so the offset point lies one radius from the centre.
            var longitude = GeoHelper.GetLongitudeFromDistance(Object.Latitude, Object.Longitude, Object.Radius / 1000d);
            var rightPoint = mapControl.GeoToPoint(Object.Latitude, longitude);
            // The horizontal and vertical screen radii are measured separately and then used as
            // the two ellipse radii.
            var xRadius = new Point(rightPoint.X, rightPoint.Y) - m_centerP;
            var latitude = GeoHelper.GetLatitudeFromDistance(Object.Latitude, Object.Longitude, Object.Radius / 1000d);
            var bottomPoint = mapControl.GeoToPoint(latitude, Object.Longitude);
            var yRadius = new Point(bottomPoint.X, bottomPoint.Y) - m_centerP;
            // If either projected diameter is below MinDrawSize, nothing is drawn, the dirty state
            // is cleared and false is returned.
            if (xRadius.Length * 2 < MinDrawSize || yRadius.Length * 2 < MinDrawSize)
            {
                m_changed = false;
                return false;
            }

            var geometry = new EllipseGeometry(m_centerP, xRadius.Length, yRadius.Length);
            m_lastDrawGeometry.Add(geometry);

            if (IsInEditMode)
            {
                drawingContext.DrawGeometry(EditFillBrush, EditStrokePen, geometry);
            }

            if (IsSelected)
            {
                // The 2-unit white outline is drawn first so the selected stroke sits on top of
                // it.
                drawingContext.DrawGeometry(null, new Pen(new SolidColorBrush(Color.FromArgb(255,255,255,255)), 2), geometry);
                drawingContext.DrawGeometry(NormalFillBrush, SelectedStrokePen, geometry);
            }
            else
            {
                drawingContext.DrawGeometry(NormalFillBrush, NormalStrokePen, geometry);
            }

            if (IsInEditMode)
            {
                m_editContour = geometry;

                // Radius guide from the centre to the right edge of the ellipse along the
                // horizontal radius.
                m_radiusLine = new PathGeometry(new PathFigure[]
                    {new PathFigure(new Point(m_centerP.X, m_centerP.Y), new[] {new PolyLineSegment(new[] {new Point(m_centerP.X, m_centerP.Y), new Point(m_centerP.X + xRadius.Length, m_centerP.Y)}, false)}, true) });
                drawingContext.DrawGeometry(null, NormalStrokePen, m_radiusLine);

                var nodeCenter = GetMoveNodeBmp(dpi);
                m_centerR =
                    new Rect(
                        new Point(m_centerP.X - nodeCenter.Width / 2, m_centerP.Y - nodeCenter.Height /
                            2), new Size(nodeCenter.Width, nodeCenter.Height));
                drawingContext.DrawImage(nodeCenter, m_centerR);

                // The label shows metres as kilometres with one decimal, for example 1500 becomes
                // "1.5 km", centred over the radius guide and 3 units above it.
                var text = new FormattedText($"{Object.Radius / 1000d:F1} km", CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight, new Typeface("Open Sans"), 13, Brushes.Black, dpi.PixelsPerDip);
                drawingContext.DrawText(text, new Point(m_centerP.X + xRadius.Length / 2 - text.Width / 2, m_centerP.Y - text.Height - 3));

                var node = GetNodeBmp(dpi);
                // The radius handle sits on the right edge of the ellipse, level with the centre;
                // TryGetRadiusPoint and MoveRadius rely on this position.
                m_addNodeCenter =
                    new Point(m_centerP.X + xRadius.Length, m_centerP.Y);
                var frn =
                    new Rect(
                        new Point(m_addNodeCenter.X - node.Width / 2, m_addNodeCenter.Y - node.Height /
                            2), new Size(node.Width, node.Height));
                drawingContext.DrawImage(node, frn);
            }

            m_changed = false;
            return true;
        }

        public override bool ContainsPoint(Point p)
        {
            // Tests fill containment against the shapes from the most recent draw, so it reports
            // false before any successful draw.
            return m_lastDrawGeometry.Any(x => x.FillContains(p));
        }

        protected override void UpdateGeoRect()
        {
            // Reads the data object rather than m_radius, so GeoRect always follows the data
            // object's own values.
            m_geo = new GeoPoint(Object.Latitude, Object.Longitude);
            GeoRect = CalcRect(Object.Latitude, Object.Longitude, Object.Radius);
        }

        public bool TryGetCenter(Point hitPoint, out GeoPoint geoPoint)
        {
            if (MoveNodeCp != null)
            {
                // Moves the hit point into the handle control's local coordinates, so a click
                // exactly on the centre maps to the middle of the control.
                var difference = hitPoint - m_centerP;
                var point = new Point(difference.X +
                   MoveNodeCp.ActualWidth / 2, difference.Y +
                   MoveNodeCp.ActualHeight / 2);

                var hitResult =
                    VisualTreeHelper.HitTest(MoveNodeCp, point);

                if (hitResult != null)
                {
                    // Returns the current geographic centre, not the hit location.
                    geoPoint = Geo;
                    return true;
                }
            }

            geoPoint = null;
            return false;
        }

        public bool TryGetRadiusPoint(Point hitPoint, out Point rPoint)
        {
            if (NodeCp != null)
            {
                // Same translation as TryGetCenter, centred on the radius handle stored by the
                // last edit-mode draw.
                var difference = hitPoint - m_addNodeCenter;
                var point = new Point(difference.X +
                   NodeCp.ActualWidth / 2, difference.Y +
                   NodeCp.ActualHeight / 2);

                var hitResult =
                    VisualTreeHelper.HitTest(NodeCp, point);

                if (hitResult != null)
                {
                    rPoint = m_addNodeCenter;
                    return true;
                }
            }

            rPoint = new Point();
            return false;
        }

        public bool TryGetEditContour(Point hitPoint, out double radius)
        {
            // Hit-tests the outline stroke with the edit pen's width and returns the horizontal
            // radius in screen units, not metres.
            if (m_editContour != null && m_editContour.StrokeContains(EditStrokePen, hitPoint))
            {
                radius = m_editContour.RadiusX;
                return true;
            }
            radius = 0;
            return false;
        }

        public void Move(Point mousePoint, MapControl mapControl)
        {
            // Writes the new centre straight into the data object, which also raises its change
            // notification when it implements INotifyPropertyChanged.
            var geo = mapControl.Map.PointToGeo(mousePoint);
            Object.Latitude = geo.Latitude;
            Object.Longitude = geo.Longitude;
            Update();
        }

        public void MoveRadius(Point mousePoint, MapControl mapControl)
        {
            var tb = VisualTreeHelper.GetDpi(mapControl);
            var node = GetAddNodeBmp(tb);

            var map = mapControl.Map;

            // The minimum radius is the distance to a screen point just past the centre handle
            // plus half the radius handle bitmap, so the circle cannot shrink under the handles.
            var point = new Point(m_centerP.X+ m_centerR.Width/2 + node.PixelWidth / 2d, m_centerP.Y);
            var geo = ((MapRenderBase)map).PointToGeo(point.X, point.Y);
            var distance = GeoHelper.CalcDelta(Object.Latitude, Object.Longitude, geo.Latitude, geo.Longitude);
            // CalcDelta returns kilometres here, so multiplying by 1000 gives metres to match
            // Object.Radius.
            distance *= 1000;

            // Measures the mouse distance on the centre's row, so only the horizontal mouse
            // position affects the radius.
            var mouseGeo = mapControl.Map.PointToGeo(new Point(mousePoint.X, m_centerP.Y));
            var mouseDistance = GeoHelper.CalcDelta(Object.Latitude, Object.Longitude, mouseGeo.Latitude, mouseGeo.Longitude);
            mouseDistance *= 1000;
            // A drag to the left of the centre falls back to the minimum radius.
            if (mousePoint.X < m_centerP.X)
            {
                mouseDistance = distance;
            }

            // Takes the larger distance and truncates it to whole metres, for example a minimum of
            // 200 and a mouse distance of 850.7 give 850.
            Object.Radius = (int) (mouseDistance >= distance ? mouseDistance : distance);
            Update();
        }

        private Rect CalcRect(double la, double lo, int distance)
        {
            // Positive and negative distances give the two opposite edges; X holds longitudes and
            // Y holds latitudes.
            var left = GeoHelper.GetLongitudeFromSignedDistance(la, lo, distance / 1000d);
            var top = GeoHelper.GetLatitudeFromDistance(la, lo, distance / 1000d);

            var right = GeoHelper.GetLongitudeFromSignedDistance(la, lo, -distance / 1000d);
            var bottom = GeoHelper.GetLatitudeFromDistance(la, lo, -distance / 1000d);

            // The Rect constructor that takes two points uses their minimum and maximum
            // coordinates, so the order of the corners does not matter.
            return new Rect(new Point(left, top), new Point(right, bottom));
        }
    }
}
