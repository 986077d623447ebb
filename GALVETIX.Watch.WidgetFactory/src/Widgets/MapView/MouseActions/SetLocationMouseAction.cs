/*
 * Lets the user move a monitoring object on the map and save its new position. Dragging the
 * object, or clicking near one spot on the map, sets a preview position shown through
 * EditingGeoPoint. Apply sends that position to the object with SetLocation and then writes it
 * into the local state. Assigning Object starts the action, brings the object to the front and
 * watches its server's connection, reporting an error while it is not connected. Activation saves
 * the map's panning settings and deactivation restores them, so presses outside the object can
 * still pan the map in between.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions
{
    using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions;
    using GALVETIX.Map.Wpf;
    using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
    using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
    using GALVETIX.Watch.UI.WPF.Network.Objects;
    using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
    using System.ComponentModel;
    using Object = System.Object;
    using GALVETIX.Watch.WidgetFactory.Properties;
    using GALVETIX.Map.Common.Geometric;
    using Size = System.Windows.Size;
    using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

	public class SetLocationMouseAction : MouseAction
    {
        private readonly MapControl m_mapControl;
        private readonly ObjectsRenderer<IMapRenderableObject<IMonitoringObject>, IMonitoringObject> m_topologyObjectsRenderer;
        private GeoPoint m_currentGeo;
        private CancellationTokenSource m_applyCancellationTokenSource;
        /// <summary>
        /// Offset from the press point to the object's screen anchor. It is set only when a press
        /// lands on the object and cleared on release, so having a value means a drag is in
        /// progress.
        /// </summary>
        private Vector? m_clickDelta;
        /// <summary>
        /// Press position, used on release to tell a click from a drag.
        /// </summary>
        private Point m_clickStart;
        private DeviceServerWatch m_server;
        /// <summary>
        /// Map panning settings captured on activation and restored on deactivation.
        /// </summary>
        private bool m_privAllowMouseToMoveMap;
        private MapControl.MouseMoveMode m_privMapMouseMode;
        private MapRenderableObject<IMonitoringObject> m_o;
        
        public MapRenderableObject<IMonitoringObject> Object
        {
            get { return m_o; }
            set
            {
                m_o = value;
                IsActive = m_o != null;

                if (IsActive)
                {
                    m_topologyObjectsRenderer.BringToFront(Object);
                    if (Object.Object != null && Object.Object.TryGetServer(out var server))
                    {
                        m_server = server;
                        // Unsubscribing before subscribing keeps a single handler when the same
                        // server is assigned again.
                        m_server.State.PropertyChanged -= OnServerStateChanged;
                        m_server.State.PropertyChanged += OnServerStateChanged;
                    }
                }
                else if (m_server != null)
                {
                    // Clearing the object stops watching the server's state.
                    m_server.State.PropertyChanged -= OnServerStateChanged;
                }
            }
        }

        private bool m_isActive;
        public override bool IsActive
        {
            get { return m_isActive; }
            protected set
            {
                // Settings are saved or restored only on a real change, so repeated activation
                // does not overwrite the saved values with ones changed during editing.
                if (m_isActive != value)
                {
                    m_isActive = value;
                    if (m_isActive)
                    {
                        m_privAllowMouseToMoveMap = m_mapControl.AllowMouseToMoveMap;
                        m_privMapMouseMode = m_mapControl.m_moveMode;
                    }
                    else
                    {
                        m_mapControl.AllowMouseToMoveMap = m_privAllowMouseToMoveMap;
                        m_mapControl.m_moveMode = m_privMapMouseMode;
                    }
                }
            }
        }

        #region ApplyCmd

        public override ICommand ApplyCmd { get; }

        /// <summary>
        /// Apply needs a chosen position and an object that allows relocation.
        /// </summary>
        bool CanApplyCmd(object o) => m_currentGeo != null && Object.Object.CanSetLocation();

        async Task<Object> OnApplyCmd(Object o, CancellationToken cancellationToken)
        {
            var cts = new CancellationTokenSource();
            m_applyCancellationTokenSource = cts;
            try
            {
                // The new position reaches the local state only after SetLocation succeeds and no
                // cancel arrived in the meantime.
                await Object.Object.SetLocation(m_currentGeo.Latitude, m_currentGeo.Longitude, cts.Token);
                if (cts.IsCancellationRequested)
                {
                    return null;
                }
                Object.EditingGeoPoint = null;
                Object.Object.State.Latitude = m_currentGeo.Latitude;
                Object.Object.State.Longitude = m_currentGeo.Longitude;
                cts.Dispose();
                m_applyCancellationTokenSource = null;
                // Clearing Object ends the action, which restores the map settings and stops
                // watching the server.
                Object = null;
                m_currentGeo = null;
                IsError = false;
                ErrorMessage = null;
                ErrorTitle = null;
                OnFinished(EventArgs.Empty);
            }
            catch (OperationCanceledException) when (cts.IsCancellationRequested)
            {
                return null;
            }
            catch (Exception ex)
            {
                IsError = true;
                ErrorTitle = Resources.Error2;
                ErrorMessage = ex.ToString();
            }
            return Task.FromResult<Object>(null);
        }

        #endregion ApplyCmd

        #region CancelCmd

        public override ICommand CancelCmd { get; }

        bool CanCancelCmd(object obj) => Object != null;

        Task<Object> OnCancelCmd(object obj, CancellationToken cancellationToken)
        {
            if (m_applyCancellationTokenSource != null && !m_applyCancellationTokenSource.IsCancellationRequested)
            {
                m_applyCancellationTokenSource.Cancel();
                m_applyCancellationTokenSource.Dispose();
                m_applyCancellationTokenSource = null;
            }
            Object.EditingGeoPoint = null;
            m_currentGeo = null;
            IsError = false;
            ErrorMessage = null;
            ErrorTitle = null;
            // Marks the renderer as changed so the object is drawn again without the preview.
            m_topologyObjectsRenderer.HasChanges = true;
            Object = null;
            OnFinished(EventArgs.Empty);
            return Task.FromResult<Object>(null);
        }

        #endregion CancelCmd

        public override MouseEvents InterestedIn { get; } = MouseEvents.Left | MouseEvents.Move;
        public override string EditModeTitle { get; set; } = Resources.Map_SetLocation;
        public override string EditModeMessage { get; set; } = Resources.Map_SetLocationEditMode;

        public SetLocationMouseAction(MapControl mapControl, ObjectsRenderer<IMapRenderableObject<IMonitoringObject>, IMonitoringObject> topologyObjectsRenderer) : base()
        {
            ApplyCmd = new AsyncCommand<Object>(OnApplyCmd, CanApplyCmd);
            CancelCmd = new AsyncCommand<Object>(OnCancelCmd, CanCancelCmd);
            m_mapControl = mapControl;
            m_topologyObjectsRenderer = topologyObjectsRenderer;

            // The action starts inactive; the flag is already false, so no map settings are
            // restored here.
            Object = null;
        }

        protected override Task OnMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(InputElement);
            m_clickStart = point;
            // Example: with the object anchor at (100,100) and a press at (96,104), the delta is
            // (4,−4). A cursor at (200,150) then maps to (204,146), so the object keeps its offset
            // from the cursor instead of jumping to it. Without a geo position the anchor is the
            // press point and the delta is zero.
            if (Object.Rect.Contains(point))
            {
                IsMapMoveEnabled(false, m_mapControl);
                Point geoPoint;
                if (Object.Geo != null)
                {
                    var tp = m_mapControl.Map.GeoToPoint(Object.Geo);
                    geoPoint = new Point(tp.X, tp.Y);
                }
                else
                {
                    geoPoint = point;
                }
                m_clickDelta = geoPoint - point;
            }
            else
            {
                // A press off the object pans the map, so the map's move start point is first set
                // to the press in screen coordinates.
                m_mapControl.m_moveStartPoint = m_mapControl.PointToScreen(e.GetPosition(m_mapControl));
                IsMapMoveEnabled(true, m_mapControl);
            }
            e.Handled = true;
            return Task.FromResult<object>(null);
        }

        public override void MouseMove(Object sender, MouseEventArgs e)
        {
            // Only during a drag does the preview position follow the cursor, with the renderer
            // marked to redraw.
            if (m_clickDelta.HasValue)
            {
                var point = e.GetPosition(InputElement) + m_clickDelta.Value;
                m_currentGeo = m_mapControl.Map.PointToGeo(point);

                Object.EditingGeoPoint = m_currentGeo;
                m_topologyObjectsRenderer.HasChanges = true;
            }
        }
        public override void MouseLeftButtonUp(Object sender, MouseButtonEventArgs e)
        {
            // Objects that cannot be relocated leave the preview untouched, but map panning is
            // still re-enabled below.
            if (Object.Object.CanSetLocation())
            {
                var point = e.GetPosition(InputElement);
                if (m_clickDelta.HasValue)
                {
                    var newPoint = point + m_clickDelta.Value;
                    m_currentGeo = m_mapControl.Map.PointToGeo(newPoint);
                }
                else if (m_clickStart != default(Point))
                {
                    // A press and release less than 5 units apart count as a click that places the
                    // object there. From (100,100) to (102,103) is about 3.6 and places it; from
                    // (100,100) to (103,104) is exactly 5 and does not. A farther release keeps
                    // the previous position.
                    if ((Point.Subtract(m_clickStart, point)).Length < 5)
                    {
                        m_currentGeo = m_mapControl.Map.PointToGeo(point);
                    }
                }
                Object.EditingGeoPoint = m_currentGeo;
                m_topologyObjectsRenderer.HasChanges = true;
                // Clearing the offset ends the drag, so later moves no longer update the preview.
                m_clickDelta = null;
                e.Handled = true;
            }
            IsMapMoveEnabled(true, m_mapControl);
        }

        public override void MouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            // Marking double clicks as handled keeps them from reaching handlers that skip handled
            // events while a location is being set.
            e.Handled = true;
        }

        private void OnServerStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on any state property change. Losing the connection shows an error, and
            // reconnecting clears the error, including one left by a failed Apply.
            if (m_server.State.ClientStatus != GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected)
            {
                IsError = true;
                ErrorTitle = Resources.ServerConnectionLost;
                ErrorMessage = Resources.CannotContinueOrSave;
            }
            else
            {
                IsError = false;
                ErrorTitle = null;
                ErrorMessage = null;
            }
        }
    }
}
