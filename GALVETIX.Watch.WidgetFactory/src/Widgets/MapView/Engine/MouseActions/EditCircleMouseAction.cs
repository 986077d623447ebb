/*
 * Lets the user place and edit a circular map region with the left mouse button. A first click on
 * a region whose radius is still zero sets its center under the cursor and gives it a default
 * radius. After that, dragging the center moves the circle and dragging the radius handle resizes
 * it. Two flags are set on press and cleared on release; they carry the drag from the button-down
 * handler into MouseMove. Map panning is turned off for the drag and back on at release, while
 * applying and cancelling come from the shared region-editing base.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public class EditCircleMouseAction<TDataObject, TMapObject> : EditRegionMouseAction<TDataObject, TMapObject>
      where TDataObject : class, ICircleRegion
      where TMapObject : CircleMapRegion<TDataObject>
    {
        /// <summary>
        /// Set when a press lands on the circle center; while true, every MouseMove moves the whole
        /// region to the cursor.
        /// </summary>
        private bool m_centerMove;
        /// <summary>
        /// Set when a press lands on the radius handle; while true, every MouseMove resizes the
        /// circle toward the cursor.
        /// </summary>
        private bool m_radiusMove;

        public override bool IsActive { get; protected set; }



        public override MouseEvents InterestedIn { get; } = MouseEvents.Left | MouseEvents.Right | MouseEvents.Move;
        public override string EditModeTitle { get; set; } = Resources.SpecifyCircleRegion;
        public override string EditModeMessage { get; set; } = Resources.SpecifyCircleRegionDesc;

        #region ctor
        public EditCircleMouseAction(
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
            // The drag flags are checked first so the hand cursor stays for the whole drag, even
            // when the cursor is no longer over a handle.
            if (m_centerMove || m_radiusMove || MapRegion.TryGetCenter(point, out _) || MapRegion.TryGetRadiusPoint(point, out _))
            {
                SetHandCursor(m_mapControl);
            }
            else
            {
                ClearHandCursor(m_mapControl);
            }
            if (m_centerMove)
            {
                MapRegion.Move(point, m_mapControl);
            }
            if (m_radiusMove)
            {
                MapRegion.MoveRadius(point, m_mapControl);
            }
        }

        protected override Task OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(InputElement);
            // Center and radius hits are tested separately, so if both hit, both flags are set and
            // the next move applies both. Any hit on a handle or the contour disables panning so
            // the press edits the shape instead of dragging the map.
            if (MapRegion.TryGetCenter(point, out GeoPoint _))
            {
                m_centerMove = true;
                IsMapMoveEnabled(false, m_mapControl);
            }
            if (MapRegion.TryGetRadiusPoint(point, out Point geoPointRadius))
            {
                m_radiusMove = true;
                IsMapMoveEnabled(false, m_mapControl);
            }
            
            if (MapRegion.TryGetEditContour(point, out double distance))
            {
                IsMapMoveEnabled(false, m_mapControl);
            }

            e.Handled = true;
            return base.OnMouseLeftButtonDown(sender, e);
        }

        public override void MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // When no region is being edited, the release is ignored entirely, including the base
            // handling.
            if (!IsActive)
                return;
            m_centerMove = false;
            m_radiusMove = false;
            IsMapMoveEnabled(true, m_mapControl);
            base.MouseLeftButtonUp(sender, e);
        }

        protected override Task OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // прверяем нужно ли добавить точку или радиус в таком случае радиус равен 0
            var point = e.GetPosition(InputElement);
            // The click point becomes the center and the radius is taken from the current zoom
            // through GetDefaultRadiusFromView, so a new circle appears at the same on-screen size
            // whatever the zoom level.
            if (((ICircleRegion)MapRegion.Object).Radius == 0)
            {
                var geo = m_mapControl.Map.PointToGeo(point);
                ((IRegion)MapRegion.Object).Latitude = geo.Latitude;
                ((IRegion)MapRegion.Object).Longitude = geo.Longitude;
                ((ICircleRegion)MapRegion.Object).Radius = GetDefaultRadiusFromView(geo, m_mapControl);
                MapRegion.Update();
            }
            e.Handled = true;
            return base.OnMouseLeftButtonUp(sender, e);
        }

        /// <summary>
        /// Measures the ground distance covered by 185 screen units to the right of the point, on
        /// the same screen row. The CalcDelta result is scaled by 1000 and truncated to int, so a
        /// CalcDelta of 0.4567 gives 456.
        /// </summary>
        public static int GetDefaultRadiusFromView(GeoPoint geo, MapControl mapControl)
        {
            var center = mapControl.Map.GeoToPoint(geo.Latitude, geo.Longitude);
            var pointOnSameLat = new Point(center.X + 185, center.Y);

            var geoPointOnSameLat = mapControl.Map.PointToGeo(pointOnSameLat);

            return (int)(GeoHelper.CalcDelta(geo.Latitude, geo.Longitude, geoPointOnSameLat.Latitude, geoPointOnSameLat.Longitude) * 1000);
        }
    }
}
