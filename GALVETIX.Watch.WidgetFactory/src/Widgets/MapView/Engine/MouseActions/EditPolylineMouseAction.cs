/*
 * Builds and edits a polyline map region. Each left click on empty map appends a vertex, a click
 * on an edge inserts a vertex at the nearest point on that edge, and a right click removes the
 * vertex under the cursor or else the last added one. Pressing on the center or a vertex starts a
 * drag tracked by m_centerMove and m_cornerMove, which MouseMove applies and the left-button
 * release clears. While the cursor hovers an edge outside a drag, a preview point marks where a
 * click would insert. Map panning is disabled during drags and restored on release.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Object = System.Object;
using GALVETIX.Watch.WidgetFactory.Properties;
using System.Linq;
using GALVETIX.Map.Common.Tiles;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public class EditPolylineMouseAction<TDataObject, TMapObject> : EditRegionMouseAction<TDataObject, TMapObject>
      where TDataObject : class, IPolylineRegion
      where TMapObject : PolylineMapRegion<TDataObject>
    {

        #region Fields

        /// <summary>
        /// True while the whole polyline is being dragged by its center.
        /// </summary>
        private bool m_centerMove;
        /// <summary>
        /// Geo position of the vertex being dragged, or null when no vertex drag is active. It is
        /// replaced after every move so the next move finds the vertex at its new place.
        /// </summary>
        private GeoPoint m_cornerMove;
        #endregion Fields


        
        #region Properties

        public override bool IsActive { get; protected set; }

        private string m_editModeMessage = Resources.SpecifyPolylineRegionDesc;
        /// <summary>
        /// Raises the property change only when the text differs, so bindings update once per real
        /// change.
        /// </summary>
        public override string EditModeMessage {
            get => m_editModeMessage;
            set
            {
                if (m_editModeMessage != value)
                {
                    m_editModeMessage = value;
                    OnPropertyChanged(nameof(EditModeMessage));

                }
            }
        }

        #endregion Properties

        public override MouseEvents InterestedIn { get; } = MouseEvents.Left | MouseEvents.Right | MouseEvents.Move;
        public override string EditModeTitle { get; set; } = Resources.SpecifyPolylineRegion;
        

        #region ctor
        public EditPolylineMouseAction(
            RegionRenderer<IRegion> renderer, 
            MapControl mapControl, 
            Func<MapRegion<TDataObject>, CancellationToken, Task> onApply,
            Func<MapRegion<TDataObject>, bool> canApply)
            : base(renderer, mapControl, onApply, canApply)
        {
        }


        #endregion ctor

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            var point = e.GetPosition(InputElement);

            // The preview point is removed on every move and re-added below only over an edge, so
            // at most one preview exists and it vanishes as soon as the cursor leaves the edge.
            MapRegion.RemoveNewPointShadow();

            if (MapRegion.TryGetCenter(point, out GeoPoint _) || MapRegion.TryGetCornerPoint(point, out _))
            {
                SetHandCursor(m_mapControl);
            }
            else
            {
                ClearHandCursor(m_mapControl);

                // No preview is shown during a drag, since a drag moves existing points instead of
                // inserting one. edgePoints.p1 and p2 pair each edge endpoint's geo position (Key)
                // with its screen position (Value).
                if (!m_centerMove && m_cornerMove == null && MapRegion.TryGetEditContour(point, out var edgePoints))
                {
                    var pStart = edgePoints.p1.Value;
                    var pEnd = edgePoints.p2.Value;
                    MapRegion.AddNewPointShadow(GetNearestPointOnLine(pStart, pEnd, point));
                }
            }
            
            if (m_centerMove)
            {
                MapRegion.Move(point, m_mapControl);
            }
            if (m_cornerMove != null)
            {
                m_cornerMove = MapRegion.Move(m_cornerMove, point, m_mapControl);
            }
        }

        protected override Task OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(InputElement);
            if (MapRegion.TryGetCenter(point, out var center))
            {
                m_centerMove = true;
                IsMapMoveEnabled(false, m_mapControl);
            }
            // The out value goes straight into m_cornerMove, so a vertex hit starts the vertex
            // drag that MouseMove then follows.
            if (MapRegion.TryGetCornerPoint(point, out m_cornerMove))
            {
                IsMapMoveEnabled(false, m_mapControl);
            }
            // A press on an edge also disables panning, so the release can insert a vertex there
            // instead of ending a map drag.
            if (MapRegion.TryGetEditContour(point, out var edgePoints))
            {
                IsMapMoveEnabled(false, m_mapControl);
            }

            e.Handled = true;
            return base.OnMouseLeftButtonDown(sender, e);
        }


        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Drag state is cleared only while a region is being edited.
            if (!IsActive)
                return;
            m_centerMove = false;
            m_cornerMove = null;
            IsMapMoveEnabled(true, m_mapControl);
            base.MouseLeftButtonUp(sender, e);
        }

        protected override Task OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(InputElement);
            var geoPoint = m_mapControl.Map.PointToGeo(point);
            // Inserting at the index of the edge's second endpoint places the new vertex between
            // p1 and p2. For points [A, B, C] and a click on edge B–C, IndexOf(C) is 2 and the
            // list becomes [A, B, new, C].
            if (MapRegion.TryGetEditContour(point, out var edgePoints))
            {
                var index = MapRegion.Object.Points.IndexOf((edgePoints.p2.Key.Latitude, edgePoints.p2.Key.Longitude));
                var p = GetNearestPointOnLine(edgePoints.p1.Value, edgePoints.p2.Value, point);
                var geo = m_mapControl.Map.PointToGeo(p);
                MapRegion.InsertDataPoint(index, (geo.Latitude, geo.Longitude));
            }
            else if (!MapRegion.Object.Points.Contains((geoPoint.Latitude, geoPoint.Longitude)))
            {
                MapRegion.AddDataPoint((geoPoint.Latitude, geoPoint.Longitude));
            }
            e.Handled = true;
            return base.OnMouseLeftButtonUp(sender, e);
        }

        protected override Task OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(InputElement);
            // A vertex under the cursor is removed by its coordinates; otherwise the last added
            // vertex is removed. Base handling is not called, so the right-button release ends
            // here.
            if (MapRegion.TryGetCornerPoint(point, out GeoPoint geoP))
            {
                MapRegion.RemoveDataPoint((geoP.Latitude, geoP.Longitude));
            }
            else if (MapRegion.Object.Points.Any())
            {
                // этот метод будет срабатывать всегда и удалять последнюю точку, выглядит странно, 
                // с другой стороны любой юзер ожидит же поведения что будет откктывать последние действия пользователя при клике правой кнопкой мыши
                MapRegion.RemoveLastAddedDataPoint();
                e.Handled = true;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Projects p onto segment ab and clamps the result to the ends, where t is the dot product
        /// of (p − a) and (b − a) divided by the squared length. For a=(0,0), b=(10,0), p=(4,3), t
        /// is 40/100=0.4, giving (4,0). For p=(−2,5), t is −0.2, so a is returned.
        /// </summary>
        private Point GetNearestPointOnLine(Point a, Point b, Point p)
        {
            double lengthSquared = (a - b).LengthSquared;
            // A zero-length segment would divide by zero, so its single point is the answer.
            if (lengthSquared == 0)
            {
                return a;
            }
            else
            {
                double t = ((p - a) * (b - a)) / lengthSquared;
                if (t < 0.0)
                {
                    return a;
                }
                else if (t > 1.0)
                {
                    return b;
                }
                else
                {
                    return new Point(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y));
                }
            }
        }
    }
}
