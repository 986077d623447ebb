/*
 * Draws an editable polygon zone on the 2D map from the vertex list p_points held by
 * EditablePointSet. Vertices are projected to screen points on each draw and stroked as a closed
 * figure that is filled when fill is on. In edit mode the figure is left open in translucent red,
 * with vertex dots and a centre ring. MoveCenter and MovePoint update both the base class and the
 * vertices, and the centre is the middle of the vertices' bounding box.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using Geometry = System.Windows.Media.Geometry;
using Point = System.Windows.Point;
using SystemColors = System.Windows.SystemColors;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class MapRegion : EditablePointSet
    {
        private static Brush s_editTransparentModeBrush = new SolidColorBrush(Color.FromArgb(20, Colors.Red.R, Colors.Red.G, Colors.Red.B));
        private static Brush s_editModeBrush = new SolidColorBrush(Colors.Red);
        private static Pen s_editModePen = new Pen(new SolidColorBrush(Colors.Red), 1.0);

        private bool m_fillRegion;
        protected SolidColorBrush m_brush;
        protected Pen m_pen;

        public static MapRegion Create(object obj, List<MapPoint> pointsCollection, System.Drawing.Color colorValue, bool fillRegion, byte fillTransparency)
        {
            var points = pointsCollection.Select(p => new GeoPoint(p.Latitude, p.Longitude)).ToList();
            // Alpha follows the same percentage rule as MapCircle.Create: fillTransparency 40
            // gives 255 − 102 = 153.
            Color color = Color.FromArgb((byte)(255.0 - 2.55 * fillTransparency), colorValue.R, colorValue.G, colorValue.B);
            return new MapRegion(points, fillRegion, color, obj);
        }

        public object ServerObject { get; private set; }

        public MapRegion(List<GeoPoint> points, bool fillRegion, Color color, Object obj)
        {
            ServerObject = obj;
            Update(points, fillRegion, color);
        }

        public virtual void Draw(MapRender mapRender, DrawingContext drawingContext, Map2DContext mapWgt)
        {
            // An empty region draws nothing, which also keeps First() in DrawNormalMode from
            // throwing.
            if (p_points.Count < 1)
                return;

            // points is a lazy projection, so it is worked out again each time it is enumerated:
            // once for the figure and again for the vertex dots in edit mode.
            var points = p_points.Select(mapRender.GeoToPoint);
            if (IsInEditMode)
            {
                DrawEditMode(points, mapRender, drawingContext);
                return;
            }

            DrawNormalMode(points, mapRender, drawingContext, m_brush, m_pen);
        }

        protected void DrawNormalMode(IEnumerable<TilePointInt> points, MapRender mapRender, DrawingContext drawingContext, Brush brush, Pen pen, bool closed = true)
        {
            var geo = new StreamGeometry();

            using (StreamGeometryContext ctx = geo.Open())
            {
                IEnumerable<System.Windows.Point> wpfPoints = points.Select(p => new System.Windows.Point(p.X, p.Y));

                // The first vertex starts the figure and the rest follow as one polyline; closed
                // decides whether the last vertex joins back to the first, and a null brush leaves
                // the polygon unfilled.
                ctx.BeginFigure(wpfPoints.First(), true, closed);
                ctx.PolyLineTo(wpfPoints.Skip(1).ToList(), true, true);

            }
            drawingContext.DrawGeometry(brush, pen, geo);
        }


        protected void DrawEditMode(IEnumerable<TilePointInt> points, MapRender mapRender, DrawingContext drawingContext)
        {
            // Edit mode draws the figure open, so the edge from the last vertex back to the first
            // is not stroked.
            DrawNormalMode(points, mapRender, drawingContext, s_editTransparentModeBrush, s_editModePen, false);

            foreach (var p in points)
            {
                drawingContext.DrawEllipse(s_editModeBrush, null, p.ToPoint(), 2.5, 2.5);
            }

            DrawCenter(mapRender, drawingContext);
        }

        /// <summary>
        /// Returns the middle of the bounding box, not the area centroid: for (10,20), (12,26) and
        /// (11,21) it gives (11,23). With no vertices it returns (0,0), and with one it returns
        /// that vertex.
        /// </summary>
        private GeoPoint GetPolygonCenter()
        {
            if (p_points.Count == 0)
            {
                return new GeoPoint(0, 0);
            }
            if (p_points.Count < 2)
            {
                return new GeoPoint(p_points[0].Latitude, p_points[0].Longitude);
            }

            double latMax = double.MinValue;
            double latMin = double.MaxValue;
            double lonMax = double.MinValue;
            double lonMin = double.MaxValue;
            foreach (var v in p_points)
            {
                if (v.Latitude > latMax)
                {
                    latMax = v.Latitude;
                }
                if (v.Latitude < latMin)
                {
                    latMin = v.Latitude;
                }
                if (v.Longitude > lonMax)
                {
                    lonMax = v.Longitude;
                }
                if (v.Longitude < lonMin)
                {
                    lonMin = v.Longitude;
                }
            }

            return new GeoPoint((latMax + latMin) / 2, (lonMax + lonMin) / 2);
        }

        private void DrawCenter(MapRender mapRender, DrawingContext drawingContext)
        {
            // The centre ring is drawn only for three or more vertices.
            if (p_points.Count > 2)
            {
                var center = GetPolygonCenter();
                var point = mapRender.GeoToPoint(center);
                drawingContext.DrawEllipse(null, s_editModePen, point.ToPoint(), 5, 5);
            }
        }

        #region overrides

        public override GeoPoint GetCenter()
        {
            return GetPolygonCenter();
        }

        public override void MoveCenter(GeoPoint offset)
        {
            // Here offset is a displacement added to every vertex, after the base class has
            // handled it.
            base.MoveCenter(offset);

            for (int i = 0; i < p_points.Count; i++)
            {
                p_points[i] = p_points[i].Add(offset);
            }
        }

        public override void MovePoint(int point, GeoPoint offset)
        {
            // The vertex at index point is set to offset as an absolute position; an index outside
            // p_points throws.
            base.MovePoint(point, offset);

            p_points[point].Latitude = offset.Latitude;
            p_points[point].Longitude = offset.Longitude;
        }
        #endregion

        public void Update(List<GeoPoint> points, bool fillRegion, Color color)
        {
            // The caller's list becomes the vertex store, so later MoveCenter and MovePoint calls
            // change that same list.
            p_points = points;

            m_fillRegion = fillRegion;
            if (fillRegion)
            {
                m_brush = new SolidColorBrush(color);
            }
            else
                m_brush = null;

            // The outline always uses the colour at full alpha, whether or not the region is
            // filled.
            m_pen = new Pen(new SolidColorBrush(Color.FromArgb(255, color.R, color.G, color.B)), 1.0);
        }

        public override void CreateEditingObject(Func<bool> beforeSave, Action beforeCancel, IPointSet set)
        {
            // Installs an EditingPointSet as the global editing object, replacing any previous
            // one.
            EditingProvider.Instance.EditingObject = new EditingPointSet(set, this, beforeSave, beforeCancel, ServerObject);
        }
    }
}
