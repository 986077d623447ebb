/*
 * Renders a polygon region, given as an ordered list of latitude/longitude pairs, and lets the
 * user edit it on the map. InitFromData and UpdateGeoRect derive the geographic bounds and anchor.
 * Draw projects every point to control pixels for the current zoom and paints either a closed
 * filled shape or, in edit mode, an open outline with node, move and add-node images. Draw also
 * caches, per zoom, whether the shape is large enough to show. It refills the screen-space state
 * (m_points, m_editContour, m_editCornersPoints, m_center) that TryGetCenter, TryGetCornerPoint
 * and TryGetEditContour read, so those answer for the last drawn frame. The editing methods change
 * Object.Points and m_pointsOrder together, then request a redraw through Update or Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions
{
    /// <summary>
    /// TDataObject supplies the mutable Points list of (Latitude, Longitude) tuples that the
    /// methods here read and edit in place.
    /// </summary>
    public class PolylineMapRegion<TDataObject> : MapRegion<TDataObject>
        where TDataObject : class, IPolylineRegion
    {
        /// <summary>
        /// White 2-pixel pen drawn under the selected stroke, so a selected region gets a light
        /// halo; one instance is shared by all regions.
        /// </summary>
        private static Pen s_backPen = new Pen(new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)), 2);
        
        /// <summary>
        /// X spans longitudes and Y spans latitudes; null when the region has no points (see
        /// UpdateGeoRect).
        /// </summary>
        public override Rect? GeoRect { get; protected set; }

        
        /// <summary>
        /// Geometries from the last Draw that reached the painting step; ContainsPoint tests clicks
        /// against their fill.
        /// </summary>
        private List<Geometry> m_lastDrawGeometry = new List<Geometry>();
        /// <summary>
        /// Last drawn control-pixel position of each vertex, keyed by its geographic point;
        /// TryGetEditContour maps edge endpoints back to vertices through it, and Move(Point, ...)
        /// shifts it.
        /// </summary>
        private Dictionary<GeoPoint, Point> m_points = new Dictionary<GeoPoint, Point>();
        /// <summary>
        /// Points in the order they were added, not polygon order: InsertDataPoint appends here
        /// even when it inserts mid-list, and both Move methods replace entries in place, so
        /// RemoveLastAddedDataPoint can undo the newest addition.
        /// </summary>
        private List<(double lat, double lon)> m_pointsOrder = new List<(double, double)>();
        /// <summary>
        /// Positions where corner images were drawn in edit mode; TryGetCornerPoint hit-tests
        /// against these.
        /// </summary>
        private Dictionary<GeoPoint, Point> m_editCornersPoints = new Dictionary<GeoPoint, Point>();
        /// <summary>
        /// One open two-point path per consecutive vertex pair, without the closing edge, rebuilt
        /// on each edit-mode Draw for TryGetEditContour.
        /// </summary>
        private List<PathGeometry> m_editContour = new List<PathGeometry>();
        
        /// <summary>
        /// Per zoom level, whether the projected bounding box reached MinDrawSize; filled on the
        /// first Draw at a zoom and cleared by UpdateGeoRect whenever the points change.
        /// </summary>
        private Dictionary<int, bool> m_isVisibleOnZoomCache = new Dictionary<int, bool>();
        
        /// <summary>
        /// Control-pixel centroid from the last edit-mode Draw or whole-region Move; TryGetCenter
        /// and Move(Point, ...) measure from it.
        /// </summary>
        private Point m_center;
        /// <summary>
        /// Position of the add-node preview image, drawn only in edit mode; null hides it.
        /// </summary>
        private Point? m_newPointShadowPoint;


        public PolylineMapRegion(TDataObject obj, MapConfig mapConfig) : base(obj, mapConfig)
        {
            // Freezing makes the shared static pen read-only, so WPF need not track changes on it
            // while every instance draws with it.
            s_backPen.Freeze();
        }

        protected override void InitFromData(TDataObject obj)
        {
            // At load the addition history is simply the polygon order; bounds are recomputed
            // afterwards.
            m_pointsOrder.Clear();
            foreach ((double lat, double lon) b in obj.Points)
            {
                m_pointsOrder.Add((b.lat, b.lon));
            }

            UpdateGeoRect();
        }
        
        /// <summary>
        /// Returns false without drawing when the region is too small at this zoom, otherwise
        /// paints and returns true; both paths clear m_changed.
        /// </summary>
        public override bool Draw(MapRender mapControl, DrawingContext drawingContext, TilePointInt center, DpiScale dpi)
        {
            // A cached false skips all projection work; a missing entry falls through and is
            // computed below.
            if (m_isVisibleOnZoomCache.TryGetValue(mapControl.Zoom, out bool isVisible) && !isVisible)
            {
                m_changed = false;
                return false;
            }
            m_lastDrawGeometry.Clear();

            m_points.Clear();
            m_editContour.Clear();
            var dict = new Dictionary<GeoPoint, Point>();
            
            foreach (var b in Object.Points)
            {
                // Projects into global Web Mercator pixel space with 2^zoom tiles per side, then
                // shifts into control coordinates relative to the map centre.
                var newpoint = GeoToPointFTest(b.Latitude, b.Longitude, (1 << mapControl.Zoom));
                double x = mapControl.Centre.GlobalXToControlX(newpoint.X);
                double y = mapControl.Centre.GlobalYToControlY(newpoint.Y);
                dict.Add(new GeoPoint(b.Latitude, b.Longitude), new Point(x, y));
            }

            var drawnPointsList = dict.Values.ToList();

            var lineSegment = new PolyLineSegment(dict.Select(x => x.Value), true);

            // Hidden only if both the width and the height of the on-screen bounding box are below
            // MinDrawSize, so a long thin region stays visible. Example: width 3 and height 40
            // with a MinDrawSize of 5 is visible.
            if (!m_isVisibleOnZoomCache.ContainsKey(mapControl.Zoom))
            {
                double minX = Double.MaxValue, minY = Double.MaxValue, maxX = Double.MinValue, maxY = Double.MinValue;
                foreach (var p in dict.Values)
                {
                    if (p.X < minX) minX = p.X;
                    if (p.Y < minY) minY = p.Y;
                    if (p.X > maxX) maxX = p.X;
                    if (p.Y > maxY) maxY = p.Y;
                }
                if (((maxY - minY) < MinDrawSize) && ((maxX - minX) < MinDrawSize))
                {
                    m_isVisibleOnZoomCache[mapControl.Zoom] = false;
                    m_changed = false;
                    return false;
                }
                m_isVisibleOnZoomCache[mapControl.Zoom] = true;
            }
            
            foreach (var p in dict)
            {
                m_points.Add(p.Key, p.Value);
            }

            if (Object.Points.Count > 1)
            {
                var geometry = new PathGeometry();
                // Closed only outside edit mode and with at least three points; in edit mode it
                // stays open, so the closing edge is drawn separately with the normal pen.
                var figure = new PathFigure(lineSegment.Points.First(), new[] { lineSegment, }, Object.Points.Count > 2 && !IsInEditMode);
                geometry.Figures.Add(figure);
                if (IsInEditMode)
                {
                    // The edge hit-test pen is as thick as the larger side of the add-node image,
                    // so a click anywhere that image would cover counts as on the edge. The pen is
                    // recreated only when that size changes.
                    var newNodeCp = GetAddNodeBmp(dpi);
                    var sideSize = newNodeCp.Width > newNodeCp.Height ? newNodeCp.Width : newNodeCp.Height;
                    if (EditHitTestPen.Thickness != sideSize)
                        EditHitTestPen = new Pen(Brushes.Transparent, sideSize);
                    
                    // Edges run from vertex i to i+1 only; the last-to-first edge gets no contour,
                    // so TryGetEditContour never reports it.
                    for (int i = 0; i < m_points.Count - 1; ++i)
                    {
                        PolyLineSegment ls = new PolyLineSegment();
                        ls.Points.Add(lineSegment.Points[i]);
                        ls.Points.Add(lineSegment.Points[i+1]);
                        var cont = new PathGeometry(new[] { new PathFigure(ls.Points.First(), new[] { ls }, false) });
                        m_editContour.Add(cont);
                    }

                    drawingContext.DrawGeometry(EditFillBrush, EditStrokePen, geometry);
                    
                    // Draws the closing last-to-first edge that the open edit figure leaves out.
                    if (m_points.Count > 2)
                    {
                        var p1 = lineSegment.Points[lineSegment.Points.Count - 1];
                        var p2 = lineSegment.Points[0];
                        var figure1 = new PathFigure(p1, new[] { new PolyLineSegment(new[] { p1, p2 }, false) }, true);
                        var geometry2 = new PathGeometry(new[] { figure1 });
                        drawingContext.DrawGeometry(
                            brush: null,
                            NormalStrokePen,
                            geometry2);
                    }
                }
                else if (IsSelected)
                {
                    // The white pen goes first so the selected stroke is painted over it.
                    drawingContext.DrawGeometry(brush: null, s_backPen,geometry);
                    drawingContext.DrawGeometry(NormalFillBrush, SelectedStrokePen, geometry);
                }
                else if (dict.Count >= 2)
                {
                    // Fill without outline, then every edge including the last-to-first one as
                    // separate lines with the normal pen.
                    drawingContext.DrawGeometry(NormalFillBrush, null, geometry);

                    for (int i = 0; i < drawnPointsList.Count - 1; ++i)
                    {
                        drawingContext.DrawLine(
                            NormalStrokePen, 
                            drawnPointsList[i],
                            drawnPointsList[i+1]);
                    }
                    drawingContext.DrawLine(
                        NormalStrokePen, 
                        drawnPointsList.Last(),
                        drawnPointsList.First());
                }
                
                // Stored in every mode once at least two points exist; with fewer, ContainsPoint
                // has nothing to test and returns false.
                m_lastDrawGeometry.Add(geometry);
            }

            if (IsInEditMode)
            {
                if (Object.Points.Count > 2)
                {
                    // The move handle sits at the centroid of the projected vertices, and Geo is
                    // re-derived from it so the stored anchor follows the shape on screen.
                    m_center = GetCentroid(m_points.Select(x => x.Value).ToList());
                    Geo = mapControl.PointToGeo(m_center);
                    var cornerImage = GetMoveNodeBmp(dpi);
                    var cornerRect = new Rect(new Point(m_center.X - cornerImage.Width / 2, m_center.Y - cornerImage.Height / 2), new Size(cornerImage.Width, cornerImage.Height));
                    drawingContext.DrawImage(cornerImage, cornerRect);
                }
                
                // Rebuilt from this frame, replacing the entries Move leaves with old screen
                // positions.
                m_editCornersPoints.Clear();
                foreach (var corner in dict)
                {
                    var cornerImage = GetNodeBmp(dpi);
                    var cornerRect = new Rect(new Point(corner.Value.X - cornerImage.Width / 2, corner.Value.Y - cornerImage.Height / 2), new Size(cornerImage.Width, cornerImage.Height));
                    drawingContext.DrawImage(cornerImage, cornerRect);
                    m_editCornersPoints.Add(corner.Key, corner.Value);
                }

                if (m_newPointShadowPoint is not null)
                {
                    var newNodeCp = GetAddNodeBmp(dpi);
                    var newPointShadowRect = new Rect(
                        new Point(m_newPointShadowPoint.Value.X - newNodeCp.Width / 2, m_newPointShadowPoint.Value.Y - newNodeCp.Height / 2), 
                        new Size(newNodeCp.Width, newNodeCp.Height));
                    drawingContext.DrawImage(newNodeCp, newPointShadowRect);
                }
            }
            m_changed = false;
            return true;
        }
        
        /// <summary>
        /// True when p lies inside the fill of any geometry kept from the last Draw.
        /// </summary>
        public override bool ContainsPoint(Point p)
        {
            return m_lastDrawGeometry.Any(x => x.FillContains(p));
        }

        protected override void UpdateGeoRect()
        {
            if (Object.Points.Any())
            {
                if (Geo is null)
                {
                    // Points are built as (latitude, longitude), so the centroid's X is latitude
                    // and its Y longitude; an existing Geo is kept.
                    var centroid = GetCentroid(Object.Points.Select(x => new Point(x.Item1, x.Item2)).ToList());
                    m_geo = new GeoPoint(centroid.X, centroid.Y);
                }
                // top and bottom are the min and max of the second item (longitude), left and
                // right the max and min of the first (latitude). Rect orders the two corners
                // itself. Example: points (10,20) and (12,25) give X 20..25 and Y 10..12.
                double top = Object.Points.Min(x => x.Item2),
                    bottom = Object.Points.Max(x => x.Item2),
                    left = Object.Points.Max(x => x.Item1),
                    right = Object.Points.Min(y => y.Item1);
                GeoRect = new Rect(new Point(top, left), new Point(bottom, right));
            }
            else
            {
                GeoRect = null;
                m_geo = null;
            }

            // Any change of points invalidates the per-zoom visibility results.
            m_isVisibleOnZoomCache.Clear();
        }
        
        /// <summary>
        /// Hit-tests the MoveNodeCp visual by translating the click into its local coordinates, as
        /// if the handle were centred on m_center. Example: centre (100,100), a 20x20 handle and a
        /// click at (105,97) test local point (15,7). On a hit it returns the anchor Geo.
        /// </summary>
        public bool TryGetCenter(Point hitPoint, out GeoPoint geoPoint)
        {
            if (MoveNodeCp is not null)
            {
                var movingVector = hitPoint - m_center;
                Point cornerHittestPoint = new Point(movingVector.X + (MoveNodeCp.ActualWidth / 2), movingVector.Y + (MoveNodeCp.ActualHeight / 2));

                if (VisualTreeHelper.HitTest(MoveNodeCp, cornerHittestPoint) is not null)
                {
                    geoPoint = Geo;
                    return true;
                }
            }
            geoPoint = null;
            return false;
        }
        
        /// <summary>
        /// Same translation as TryGetCenter, but against NodeCp at each recorded corner; the first
        /// corner whose image contains the click wins, so overlapping corners resolve in dictionary
        /// order.
        /// </summary>
        public bool TryGetCornerPoint(Point hitPoint, out GeoPoint geoPoint)
        {
            if (NodeCp is not null)
            {
                foreach (var corner in m_editCornersPoints)
                {
                    var movingVector = hitPoint - corner.Value;
                    Point cornerHittestPoint = new Point(movingVector.X + (NodeCp.ActualWidth / 2), movingVector.Y + (NodeCp.ActualHeight / 2));

                    if (VisualTreeHelper.HitTest(NodeCp, cornerHittestPoint) is not null)
                    {
                        geoPoint = corner.Key;
                        return true;
                    }
                }
            }
            geoPoint = null;
            return false;
        }
        
        /// <summary>
        /// Takes the first edit edge whose stroke under EditHitTestPen contains the click. Its
        /// endpoints are looked up in m_points by exact screen-point equality; both come from the
        /// same Draw, so they match.
        /// </summary>
        public bool TryGetEditContour(Point hitPoint, out (KeyValuePair<GeoPoint, Point> p1, KeyValuePair<GeoPoint, Point>p2) point)
        {
            var hittedPathGeometry = m_editContour?.FirstOrDefault(x => x.StrokeContains(EditHitTestPen, hitPoint));

            if (hittedPathGeometry is not null)
            {
                // Each contour holds one figure with one two-point segment, as built in Draw.
                var segment = (PolyLineSegment)hittedPathGeometry.Figures[0].Segments[0];
                var p1 = segment.Points[0];
                var p2 = segment.Points[1];
                var pair = m_points.First(x => x.Value == p1);
                var pair2 = m_points.First(x => x.Value == p2);
                point = (pair, pair2);
                return true;
            }

            point = default;
            return false;
        }
        /// <summary>
        /// Ignores a point already present; otherwise appends it to the polygon and to the addition
        /// history, then redraws.
        /// </summary>
        public void AddDataPoint((double, double) point)
        {
            if (!Object.Points.Contains(point))
            {
                Object.Points.Add(point);
                m_pointsOrder.Add(point);
                Update();
            }
        }
        /// <summary>
        /// Places the point at index in the polygon but appends it to m_pointsOrder, making it the
        /// most recent addition for RemoveLastAddedDataPoint.
        /// </summary>
        public void InsertDataPoint(int index, (double, double) point)
        {
            if (!Object.Points.Contains(point))
            {
                Object.Points.Insert(index, point);
                m_pointsOrder.Add(point);
                Update();
            }
        }
        /// <summary>
        /// Removes the point from both lists and redraws, even if it was absent.
        /// </summary>
        public void RemoveDataPoint((double, double) point)
        {
            Object.Points.Remove(point);
            m_pointsOrder.Remove(point);
            Update();
        }

        /// <summary>
        /// Undoes the newest addition: takes the last entry of m_pointsOrder, which may lie
        /// anywhere in the polygon, and removes it from both lists. Does nothing when the history
        /// is empty.
        /// </summary>
        public void RemoveLastAddedDataPoint()
        {
            if (m_pointsOrder.Any())
            {
                var point = m_pointsOrder.Last();
                Object.Points.Remove(point);
                m_pointsOrder.Remove(point);
                Update();
            }
        }
        /// <summary>
        /// Drags the whole region so its centroid follows the mouse. The offset from m_center is
        /// clamped so the vertex bounding box stays inside the visible map area; each vertex is
        /// then shifted in screen space and converted back to geographic coordinates.
        /// </summary>
        public void Move(Point mousePoint, GALVETIX.Map.Wpf.MapControl mapControl)
        {
            var movingVector = mousePoint - m_center;
            // Points are rebuilt below from the snapshot of m_points, so the polygon order becomes
            // that snapshot's enumeration order.
            Object.Points.Clear();
            var previousPoints = new Dictionary<GeoPoint, Point>(m_points); // for iterating
            var previousCornerPoints = new Dictionary<GeoPoint, Point>(m_editCornersPoints);
            m_editCornersPoints.Clear();
            m_points.Clear();
            
            //prevent moving out from map screen
            double minTop = Double.MaxValue, maxTop = Double.MinValue, minLeft = Double.MaxValue, maxLeft = Double.MinValue;
            double deltaLeft = 0, deltaRight = 0, deltaTop = 0, deltaBottom = 0;
            // minTop and maxTop hold the min and max X, minLeft and maxLeft the min and max Y;
            // each delta takes the node image width or height once any vertex is seen, insetting
            // the borders by one corner image.
            foreach (var p in previousPoints)
            {
                if (p.Value.X < minTop)
                {
                    minTop = p.Value.X;
                    deltaLeft = NodeCp.ActualWidth;
                }
                if (p.Value.X > maxTop)
                {
                    maxTop = p.Value.X;
                    deltaRight = NodeCp.ActualWidth;
                }
                if (p.Value.Y < minLeft)
                {
                    minLeft = p.Value.Y;
                    deltaTop = NodeCp.ActualHeight;
                }
                if (p.Value.Y > maxLeft)
                {
                    maxLeft = p.Value.Y;
                    deltaBottom = NodeCp.ActualHeight;
                }
            }

            // Visible map borders limited to the control's bounds, then inset by the deltas, the
            // top by one extra pixel.
            var leftBorder = mapControl.Map.Centre.LeftBorderX >= 0 ? mapControl.Map.Centre.LeftBorderX : 0;
            var rightBorder = mapControl.Map.Centre.RightBorderX <= mapControl.Map.Centre.ControlWidth ? mapControl.Map.Centre.RightBorderX : mapControl.Map.Centre.ControlWidth;
            var topBorder = mapControl.Map.Centre.TopBorderY >= 0 ? mapControl.Map.Centre.TopBorderY : 0;
            var bottomBorder = mapControl.Map.Centre.BottomBorderY <= mapControl.Map.Centre.ControlHeight ? mapControl.Map.Centre.BottomBorderY : mapControl.Map.Centre.ControlHeight;
            leftBorder += deltaLeft;
            rightBorder -= deltaRight;
            topBorder += deltaTop + 1;
            bottomBorder -= deltaBottom;
            // Clamps the offset per axis. Example: minTop 30 and leftBorder 0 plus a 16-pixel node
            // gives a border of 16; a vector X of -20 would put the edge at 10, so X becomes 16 -
            // 30 = -14.
            if (minTop + movingVector.X < leftBorder)
            {
                movingVector.X = leftBorder - minTop;
            }
            if (maxTop + movingVector.X > rightBorder)
            {
                movingVector.X = rightBorder - maxTop;
            }
            if (minLeft + movingVector.Y < topBorder)
            {
                movingVector.Y = topBorder - minLeft;
            }
            if (maxLeft + movingVector.Y > bottomBorder)
            {
                movingVector.Y = bottomBorder - maxLeft;
            }


            foreach (var p in previousPoints)
            {
                var newpoint = p.Value + movingVector;
                var mouseMapGeo = mapControl.Map.PointToGeo(newpoint);
                var newpair = (mouseMapGeo.Latitude, mouseMapGeo.Longitude);
                
                // A shifted vertex landing on an existing coordinate is not added twice.
                if (!Object.Points.Contains(newpair))
                {
                    Object.Points.Add(newpair);
                }

                // Replaces the vertex at the same index in the addition history, so undo order
                // survives the move.
                var mpi = m_pointsOrder.IndexOf((p.Key.Latitude, p.Key.Longitude));
                m_pointsOrder.RemoveAt(mpi);
                m_pointsOrder.Insert(mpi, newpair);
                
                m_points.Add(mouseMapGeo, newpoint);
                // Corner entries get the new key but keep the old screen position until the next
                // edit-mode Draw rebuilds them.
                m_editCornersPoints.Add(mouseMapGeo, previousCornerPoints[p.Key]);
            }

            m_center = GetCentroid(m_points.Select(x => x.Value).ToList());
            // Geo is set before UpdateGeoRect, so UpdateGeoRect keeps it instead of recomputing it
            // from coordinates.
            Geo = mapControl.Map.PointToGeo(m_center);
            UpdateGeoRect();
            Changed = true;
        }
        /// <summary>
        /// Remove old point, add new point.
        /// </summary>
        public GeoPoint Move(GeoPoint cornerToMove, Point mousePoint, GALVETIX.Map.Wpf.MapControl mapControl)
        {
            // Finds the vertex by exact latitude and longitude and replaces it at the same index,
            // so polygon order is kept; First throws if nothing matches.
            var oldPointPair = Object.Points.First(x => x.Latitude == cornerToMove.Latitude && x.Longitude == cornerToMove.Longitude);
            var ind = Object.Points.IndexOf(oldPointPair);
            Object.Points.Remove(oldPointPair);
            var mouseMapGeo = mapControl.Map.PointToGeo(mousePoint);
            var newPointPair = (mouseMapGeo.Latitude, mouseMapGeo.Longitude);
            Object.Points.Insert(ind, newPointPair);
            
            // Same in-place replacement in the addition history.
            var mpi = m_pointsOrder.IndexOf(oldPointPair);
            m_pointsOrder.RemoveAt(mpi);
            m_pointsOrder.Insert(mpi, newPointPair);
            
            UpdateGeoRect();
            Changed = true;
            // The old coordinate is gone from Points, so the returned one is now the key that
            // finds this vertex.
            return new GeoPoint(mouseMapGeo.Latitude, mouseMapGeo.Longitude);
        }

        /// <summary>
        /// Marks the region changed only when the preview moves, so repeated mouse events at the
        /// same spot do not force redraws.
        /// </summary>
        public void AddNewPointShadow(Point mousePoint)
        {
            if (m_newPointShadowPoint != mousePoint)
            {
                m_newPointShadowPoint = mousePoint;
                Changed = true;
            }
        }

        public void RemoveNewPointShadow()
        {
            if (m_newPointShadowPoint is not null)
            {
                m_newPointShadowPoint = null;
                Changed = true;
            }
        }
        
        //алгоритм поиска центра тяжести многоугольника
        private static Point GetCentroid(List<Point> poly)
        {
            // Shoelace centroid: each edge (j, i) adds its cross product temp to twice the signed
            // area and weights the edge's coordinate sums, so dividing by 3 times that sum divides
            // by 6A. Example: square (0,0),(2,0),(2,2),(0,2) gives sums -24, -24 and area term
            // -24, hence (1,1). Winding direction cancels out.
            double accumulatedArea = 0.0f;
            double centerX = 0.0f;
            double centerY = 0.0f;

            // Negative coordinates are shifted by 180 before the formula, and the caller's list is
            // overwritten with the shifted values.
            for (int i = 0 ; i < poly.Count; i++)
            {
                double X = poly[i].X;
                if (X < 0)
                    X = poly[i].X + 180;
                double Y = poly[i].Y;
                if (Y < 0)
                    Y = poly[i].Y + 180;
                poly[i] = new Point(X, Y);
            }

            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            {
                double temp = poly[i].X * poly[j].Y - poly[j].X * poly[i].Y;
                accumulatedArea += temp;

                centerX += (poly[i].X + poly[j].X) * temp;
                centerY += (poly[i].Y + poly[j].Y) * temp;
            }

            accumulatedArea *= 3.0f;
            return new Point(centerX / accumulatedArea, centerY / accumulatedArea);
        }
        
        /// <summary>
        /// Web Mercator projection in tile units: x grows linearly with longitude, and y uses the
        /// log of the latitude's sine ratio. Example: lat 0, lon 0 with 2 tiles gives (1,1), the
        /// middle of the world square.
        /// </summary>
        private static Point GeoToPointFTest(double latitude, double longitude, double tilesCount)
        {
            var sinLatitude = Math.Sin(latitude * Math.PI / 180.0);
            var x = (longitude + 180) / 360 * tilesCount;
            var y = (0.5 - Math.Log((1 + sinLatitude) / (1 - sinLatitude)) / (4 * Math.PI)) * tilesCount;
            return new Point(x, y);
        }
    }
}
