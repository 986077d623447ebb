using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Map.Wpf
{
    /// <summary>
    /// Элемент, отображающий карту: владеет MapRender, рисует его в OnRender и переводит действия
    /// мыши в перемещение и масштабирование карты.
    /// </summary>
    public class MapControl : Control
    {
        /// <summary>
        /// Режим перемещения карты мышью
        /// </summary>
        public enum MouseMoveMode
        {
            None,
            Move
        }

        /// <summary>
        /// While Move, every mouse move drags the map from m_moveStartPoint; the button release ends
        /// it. Mouse actions of the host may set it themselves to start a drag.
        /// </summary>
        public MouseMoveMode m_moveMode = MouseMoveMode.None;

        /// <summary>
        /// Screen point (PointToScreen) of the last drag step.
        /// </summary>
        public Point m_moveStartPoint;

        private Point m_selectStartPoint;
        private bool m_selecting;

        public MapControl()
        {
            Focusable = true;
            ClipToBounds = true;
            Map = new MapRender(this);
            Task = new BulkDownloadsTask(Map);
        }

        /// <summary>
        /// Отображение карты
        /// </summary>
        public MapRender Map { get; private set; }

        /// <summary>
        /// Bulk download task whose region MapRender sets from the selected area.
        /// </summary>
        public BulkDownloadsTask Task { get; private set; }

        /// <summary>
        /// Widget that owns this control; passed to the custom contents when the map is drawn.
        /// </summary>
        public DependencyObject MapWidget { get; set; }

        /// <summary>
        /// Показывать тайлы
        /// </summary>
        public bool ShowBackgroundTiles { get; set; } = true;

        /// <summary>
        /// Разрешить перемещение карты мышью
        /// </summary>
        public bool AllowMouseToMoveMap { get; set; } = true;

        /// <summary>
        /// Разрешить выделение области для масштабирования (Shift + левая кнопка)
        /// </summary>
        public bool AllowMouseToSelect { get; set; } = true;

        /// <summary>
        /// The host's mouse actions start map drags themselves, so a left press does not start one.
        /// </summary>
        public bool WATCH_HACK { get; set; }

        /// <summary>
        /// Минимальный масштаб, до которого карту можно уменьшить мышью
        /// </summary>
        public int CustomMinimalZoom { get; set; } = 3;

        /// <summary>
        /// Границы найденного места (результат поиска по адресу), null - нет результата
        /// </summary>
        public MapBoundingBox ExtentBounds { get; set; }

        /// <summary>
        /// Screen rectangles of the objects drawn in the last frame, with the object drawn there.
        /// </summary>
        public List<KeyValuePair<Rect, object>> PaintedObjects { get; } = new List<KeyValuePair<Rect, object>>();

        /// <summary>
        /// Coordinates text for the given control point, in the map's coordinate format.
        /// </summary>
        public string SetGeoPointLocationText(double x, double y)
        {
            GeoPoint geo = Map.PointToGeo(new Point(x, y));
            if (!geo.IsDefined)
                return string.Empty;
            return Map.CoordinatesBuilder.GetText(geo.Latitude, geo.Longitude);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Map.RenderMap(drawingContext, MapWidget);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Focus();
            if (AllowMouseToSelect && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                m_selecting = true;
                m_selectStartPoint = e.GetPosition(this);
                CaptureMouse();
                return;
            }
            if (AllowMouseToMoveMap && !WATCH_HACK)
            {
                m_moveStartPoint = PointToScreen(e.GetPosition(this));
                m_moveMode = MouseMoveMode.Move;
                CaptureMouse();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_selecting)
            {
                Map.ZoomRect = new Rect(m_selectStartPoint, e.GetPosition(this));
                Map.Invalidate();
                return;
            }
            if (m_moveMode != MouseMoveMode.Move)
                return;
            if (e.LeftButton != MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed)
            {
                endMove();
                return;
            }
            // The map follows the cursor: dragging right by 10 pixels moves the view 10 pixels left.
            Point point = PointToScreen(e.GetPosition(this));
            int dx = (int)(m_moveStartPoint.X - point.X);
            int dy = (int)(m_moveStartPoint.Y - point.Y);
            if (dx == 0 && dy == 0)
                return;
            Map.MoveMap(dx, dy);
            m_moveStartPoint = new Point(m_moveStartPoint.X - dx, m_moveStartPoint.Y - dy);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (m_selecting)
            {
                m_selecting = false;
                ReleaseMouseCapture();
                Rect rect = Map.ZoomRect;
                Map.ZoomRect = Rect.Empty;
                if (!rect.IsEmpty && rect.Width > 0 && rect.Height > 0)
                {
                    Map.ZoomToGeoRegion(new List<GeoPoint> { Map.PointToGeo(rect.TopLeft), Map.PointToGeo(rect.BottomRight) });
                }
                Map.Invalidate();
                return;
            }
            if (Map.IsOdometerMode)
            {
                // A click on the label's close mark resets the measurement; any other click adds a
                // point to it.
                Map.Odometer.OnMouseUp(e, this);
                if (!e.Handled)
                {
                    Map.Odometer.AddPoint(Map.PointToGeo(e.GetPosition(this)));
                    Map.Invalidate();
                }
            }
            endMove();
        }

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            endMove();
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            int zoom = Map.Zoom + (e.Delta > 0 ? 1 : -1);
            int minZoom = Math.Max(CustomMinimalZoom, Map.Environment.MinZoom);
            if (zoom < minZoom || zoom > Map.Environment.MaxZoom)
                return;
            Point point = e.GetPosition(this);
            // The point under the cursor stays in place while the zoom changes.
            Map.ZoomToXY(zoom, point.X, point.Y);
            e.Handled = true;
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Handled || e.ChangedButton != MouseButton.Left || Map.IsOdometerMode)
                return;
            if (Map.Zoom >= Map.Environment.MaxZoom)
                return;
            Point point = e.GetPosition(this);
            Map.ZoomToXY(Map.Zoom + 1, point.X, point.Y);
        }

        private void endMove()
        {
            if (m_moveMode == MouseMoveMode.None)
                return;
            m_moveMode = MouseMoveMode.None;
            ReleaseMouseCapture();
        }
    }
}
