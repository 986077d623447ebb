/*
 * Handles a left double click on the map. If the point hits grouped objects, it zooms so the geo
 * positions of every member of those groups fit the view. Otherwise it zooms one level in at the
 * clicked point. The override does not consult IsActive.
 */
using System.Linq;
using System.Windows.Input;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public class ZoomMouseAction<TDataObject> : MouseAction
    {
        #region Private fields

        private readonly MapRender m_renderer;
        private readonly ObjectsRenderer<IMapRenderableObject<TDataObject>, TDataObject> m_topologyObjectsRenderer;

        #endregion

        #region Public properties

        public override MouseEvents InterestedIn { get; } = MouseEvents.DoubleClick;

        #endregion

        #region Constructor

        public ZoomMouseAction(MapRender renderer, ObjectsRenderer<IMapRenderableObject<TDataObject>, TDataObject> topologyObjectsRenderer)
        {
            m_renderer = renderer;
            m_topologyObjectsRenderer = topologyObjectsRenderer;
        }

        #endregion

        #region Events handlers

        public override void MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double clicks with any other button are ignored.
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            // The position is taken relative to the map control, not InputElement, and the same
            // point feeds both the hit test and the zoom.
            var point = e.GetPosition(m_renderer.MapControl);

            var objectsUnderPoint = m_topologyObjectsRenderer.GetObjectsUnderPoint(point);

            var filteredObjectsUnderPoint = objectsUnderPoint
                .OfType<IMapGroupedObject<TDataObject>>()
                .ToList();

            if (filteredObjectsUnderPoint.Any())
            {
                // Members of all hit groups are flattened. For example, two groups with 3 and 2
                // members give 5 geo points.
                var geoPoints = filteredObjectsUnderPoint
                    .SelectMany(x => x.Objects.Select(y => y.Geo));

                m_renderer.ZoomToGeoRegion(geoPoints.ToList());

                return;
            }

            // For example, zoom level 10 becomes 11, anchored on the clicked x and y.
            m_renderer.ZoomToXY(m_renderer.Zoom + 1, point.X, point.Y);
        }

        #endregion
    }
}
