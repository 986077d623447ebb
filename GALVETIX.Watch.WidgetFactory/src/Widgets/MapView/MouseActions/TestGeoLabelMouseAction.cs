/*
 * Tracks the geographic coordinates under the cursor. On each mouse move it converts the pointer
 * position through the map render and exposes the result as Latitude and Longitude, which notify
 * on change. It starts inactive, and IsActive1 switches it on or off.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;

using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions;
using MouseAction = GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions.MouseAction;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions {
    public class TestGeoLabelMouseAction: MouseAction {
        private readonly MapRenderBase m_mapRender;
        private readonly MouseActionsManager m_manager;
        private double m_latitude;
        private double m_longitude;

        public double Latitude {
            get => m_latitude;
            private set {
                // Exact comparison, so any change in the converted coordinate, however small,
                // raises a notification.
                if (value == m_latitude)
                    return;
                m_latitude = value;
                OnPropertyChanged();
            }
        }

        public double Longitude {
            get => m_longitude;
            private set {
                if (value == m_longitude)
                    return;
                m_longitude = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every set unregisters and registers the action again and raises a notification, even
        /// when the value has not changed.
        /// </summary>
        public bool IsActive1 {
            get => IsActive;
            set {
                IsActive = value;
                OnPropertyChanged();
                m_manager.Unregister(this);
                m_manager.Register(this);
            }
        }

        public override MouseEvents InterestedIn { get; } = MouseEvents.Move;

        public TestGeoLabelMouseAction(MapRenderBase mapRender, MouseActionsManager manager) {
            // Starts switched off, so it receives no moves until IsActive1 turns it on.
            IsActive = false;
            m_mapRender = mapRender;
            m_manager = manager;
        }

        public override void MouseMove(object sender, MouseEventArgs e) {
            var point = e.GetPosition(InputElement);
            // The point is taken relative to InputElement and converted to map geography by the
            // render.
            var geoPoint = m_mapRender.PointToGeo(point.X, point.Y);
            Latitude = geoPoint.Latitude;
            Longitude = geoPoint.Longitude;
        }
    }
}
