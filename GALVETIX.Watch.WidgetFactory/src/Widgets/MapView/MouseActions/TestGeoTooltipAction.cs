/*
 * Shows a tooltip with the longitude and latitude of the map point. Tooltip requests alternate
 * between two outcomes. The first call, and every second call after it, returns nothing. The calls
 * in between build a new panel, set it as the map control's ToolTip and return it. Finished, Init
 * and Cancel do nothing, and MouseMove only returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions {
    public class TestGeoTooltipAction: ITooltipMouseAction {
        private readonly MapRender m_mapRender;
        private UIElement m_toolTip;
        private bool m_wasShown;

        public bool IsActive { get; set; }
        
        public event EventHandler Finished
        {
            add { }
            remove { }
        }
        /// <summary>
        /// Fixed at -1, below RssiTooltipMouseAction's 16.
        /// </summary>
        public int Priority { get; } = -1;

        public TestGeoTooltipAction(MapRender mapRender) {
            m_mapRender = mapRender;
        }

        public void Init() {
        }

        public void Cancel() {
        }

        public bool MouseMove(object sender, MouseEventArgs e) {
            return true;
        }

        public bool TryGetTooltipContent(Point mapPoint, out Rect? correctZone, out UIElement tooltip, out double horizontalOffset, out double verticalOffset) {
            correctZone = null;
            tooltip = null;
            horizontalOffset = 0;
            verticalOffset = 0;

            // Flips on each call: the first call sets it true and returns false, the second builds
            // a tooltip, the third returns false again, and so on.
            m_wasShown = !m_wasShown;
            if (m_wasShown)
                return false;
            // The zone where the tooltip stays valid is a 40 by 40 square centred on the point.
            correctZone = new Rect(mapPoint.X - 20, mapPoint.Y - 20, 40, 40);
            m_toolTip = CreateTooltip(mapPoint);
            // Also assigned directly to the map control, besides being returned through the out
            // parameter.
            m_mapRender.MapControl.ToolTip = m_toolTip;
            tooltip = m_toolTip;
            return true;
        }

        /// <summary>
        /// Longitude is listed above latitude, and both use format strings from the resources.
        /// </summary>
        private UIElement CreateTooltip(Point point) {
            var geoPoint = m_mapRender.PointToGeo(point);
            var latitude = geoPoint.Latitude;
            var longitude = geoPoint.Longitude;
            var panel = new StackPanel {
                Orientation = Orientation.Vertical
            };
            var longitudeText = new TextBlock {
                Text = string.Format(Resources.Longitude, longitude)
            };
            var latitudeText = new TextBlock {
                Text = string.Format(Resources.Latitude, latitude)
            };
            panel.Children.Add(longitudeText);
            panel.Children.Add(latitudeText);
            return panel;
        }
    }
}
