/*
 * Handles left presses and double clicks on the map to select objects. A left press hit-tests the
 * renderers in list order. The first renderer with an object under the point gets it as its
 * selection, and every later renderer is cleared. ObjectSelected then reports the picked
 * monitoring object, a region's owner, or null. A press that hits nothing starts a map drag. A
 * double click on a polyline or circle region runs the matching edit command with the region's
 * inbound flag, its owner and its shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Map.Wpf;

using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions;
using MouseAction = GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions.MouseAction;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions {
    public class SelectionMouseAction: MouseAction {
        private readonly IList<IElectiveObjectsRenderer> m_renderers;
        private readonly MouseActionsManager m_mouseManager;
        private readonly ICommand m_editCirle;
        private readonly ICommand m_editRegion;

        public override MouseEvents InterestedIn { get; } = MouseEvents.Left | MouseEvents.DoubleClick;

        public override int Priority => 128;

        /// <summary>
        /// May fire several times per press: with a null argument for each renderer that misses,
        /// and for the hit object and its region owner.
        /// </summary>
        public event EventHandler<EventArgs<IMonitoringObject>> ObjectSelected;

        public SelectionMouseAction(IList<IElectiveObjectsRenderer> renderers, MouseActionsManager mouseManager, ICommand editCirle, ICommand editRegion) {
            m_renderers = renderers;
            m_mouseManager = mouseManager;
            m_editCirle = editCirle;
            m_editRegion = editRegion;
        }

        /// <summary>
        /// True only while the event for a region's owning object is raised, so handlers can tell
        /// that case apart from a direct pick.
        /// </summary>
        public bool IsChildObjectSelecting { get; private set; }

        protected override Task OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            var point = e.GetPosition(InputElement);
            var selected = false;
            foreach (var renderer in m_renderers) {
                // Once one renderer has a hit, every later renderer loses its selection, so at
                // most one renderer ends up holding a selected object.
                if (selected)
                    renderer.Selected = null;
                else {
                    // Takes the last object that the renderer reports under the point, or null if
                    // there is none.
                    var selectable = renderer.GetObjectsUnderPoint(point)
                        .Cast<ISelectableObject>()
                        .LastOrDefault();
                    renderer.Selected = selectable;
                    // A selectable that is both a monitoring object and a topology region raises
                    // the event twice, once for itself and once for its owner.
                    var selectedMonitoringObject = selectable?.Object as IMonitoringObject;
                    if (selectedMonitoringObject != null) {
                        ObjectSelected?.Invoke(this, new EventArgs<IMonitoringObject>(selectedMonitoringObject));
                    }
                    var region = selectable as ITopologyRegion;
                    if (region != null) {
                        IsChildObjectSelecting = true;
                        ObjectSelected?.Invoke(this, new EventArgs<IMonitoringObject>(region.MonitoringObject));
                        IsChildObjectSelecting = false;
                    }
                    else if(selectable is null) {
                        // Fires for each renderer that misses until one hits; with renderers A
                        // (miss) and B (hit), listeners get null first and then B's object.
                        ObjectSelected?.Invoke(this, new EventArgs<IMonitoringObject>(null));
                    }
                    selected = selectable != null;
                }
            }

            // A press on no object drags the map: under WATCH_HACK the map control leaves that to
            // the actions, as SetLocationMouseAction does off its object.
            if (!selected && InputElement is MapControl mapControl) {
                mapControl.m_moveStartPoint = mapControl.PointToScreen(point);
                IsMapMoveEnabled(true, mapControl);
            }

            // Finishes synchronously; nothing is awaited.
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Uses the same first-hit-wins order as a left press; a hit on a map region opens it for
        /// editing and marks the event handled.
        /// </summary>
        public override void MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            var point = e.GetPosition(InputElement);
            var selected = false;
            foreach (var renderer in m_renderers) {
                if (selected) {
                    renderer.Selected = null;
                    continue;
                }

                var selectable = renderer.GetObjectsUnderPoint(point)
                    .Cast<ISelectableObject>()
                    .LastOrDefault();
                var region = selectable as IMapRegion;
                if (region != null) {
                    var polyline = region as TopologyPolylineRegion;
                    if (polyline != null) {
                        // The command parameter is a tuple of the inbound flag, the owning object
                        // and the shape cast to the command's region interface; Execute runs only
                        // if CanExecute accepts it.
                        var parameters = (polyline.IsInbound, polyline.MonitoringObject, (GALVETIX.Watch.Objects.Commands.MonitoringMap.IPolylineRegion)polyline.Object);
                        if (m_editRegion.CanExecute(parameters))
                            m_editRegion.Execute(parameters);
                    }
                    var circle = region as TopologyCircleRegion;
                    if (circle != null) {
                        var parameters = (circle.IsInbound, circle.MonitoringObject, (GALVETIX.Watch.Objects.Commands.MonitoringMap.ICircleRegion)circle.Object);
                        if (m_editCirle.CanExecute(parameters))
                            m_editCirle.Execute(parameters);
                    }

                    // Set even when neither command ran, for a region that is neither a polyline
                    // nor a circle.
                    e.Handled = true;
                    return;
                }

                // A hit that is not a region stops the search and clears later renderers, but
                // leaves the event unhandled.
                selected = selectable != null;
            }
        }
    }
}
