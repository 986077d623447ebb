/*
 * Opens a context menu for the map object under a point. The first object the renderer reports
 * there supplies the menu, which is anchored to the given control, opened and remembered so IsOpen
 * and Cancel can refer to it.
 */
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public class ElementContextMenuMouseAction<TDataObject> : IContextMenuAction
    {
        private readonly IObjectsRenderer<TDataObject, IMapRenderableObject<TDataObject>>  m_renderer;
        private readonly FrameworkElement m_control;

        public int Priority { get; }

        public bool IsOpen => m_lastContextMenu != null && m_lastContextMenu.IsOpen;

        public ElementContextMenuMouseAction(IObjectsRenderer<TDataObject, IMapRenderableObject<TDataObject>> renderer, FrameworkElement control)
        {
            this.m_renderer = renderer;
            m_control = control;
        }

        public void Init()
        {
        }

        public void Cancel()
        {
            if (m_lastContextMenu != null)
            {
                m_lastContextMenu.IsOpen = false;
                m_lastContextMenu = null;
            }
        }

        private ContextMenu m_lastContextMenu;
        public bool TryShowContextMenu(Point mapPoint)
        {
            // Only the first object in the renderer's order gets a menu; if it supplies none, no
            // menu opens and false is returned.
            var listPoints = m_renderer.GetObjectsUnderPoint(mapPoint).ToList();
            if (listPoints.Count > 0)
            {
                var firstObject = listPoints.First();
                m_lastContextMenu = firstObject.GetContextMenu(m_control);
                if (m_lastContextMenu == null)
                    return false;
                m_lastContextMenu.PlacementTarget = m_control;
                // Closing the menu by any means drops the reference, so IsOpen turns false
                // afterwards.
                m_lastContextMenu.Closed += (sender, args) => m_lastContextMenu = null;
                // Renderers that support selection also select the object whose menu is shown.
                if (m_renderer is IElective elective)
                {
                    elective.Selected = firstObject;
                }
                m_lastContextMenu.IsOpen = true;
                return true;
            }
            return false;
        }
    }
}
