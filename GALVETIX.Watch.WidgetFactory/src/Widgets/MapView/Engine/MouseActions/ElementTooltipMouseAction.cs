/*
 * Supplies map tooltips for rendered objects. For a given point it asks the objects renderer which
 * objects lie there, takes the first one, and lets that object build its own tooltip against the
 * hosting control. The object's Rect is returned as the zone where the tooltip stays valid, and
 * the last hit object and tooltip are kept in fields. Init and Cancel do nothing, and Finished has
 * empty accessors, so subscribed handlers are dropped and never raised.
 */
using System;
using System.Linq;
using System.Windows;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public class ElementTooltipMouseAction<TDataObject> : ITooltipMouseAction
    {
        #region Private fields

        private ObjectsRenderer<IMapRenderableObject<TDataObject>, TDataObject> m_renderer;
        private FrameworkElement m_control;
        private IMapRenderableObject<TDataObject> m_obj;
        private UIElement m_tooltip;

        #endregion

        #region Public properties

        public int Priority { get; } = 2;

        public bool IsActive { get; } = true;

        #endregion

        #region Events handlers

        public event EventHandler Finished
        {
            add { }
            remove { }
        }

        #endregion

        #region Constructor

        public ElementTooltipMouseAction(ObjectsRenderer<IMapRenderableObject<TDataObject>, TDataObject> renderer, FrameworkElement control)
        {
            m_control = control;
            m_renderer = renderer;
        }

        #endregion

        #region Public methods

        public void Init()
        {
            
        }

        public void Cancel()
        {
            
        }

        /// <summary>
        /// Returns true only when an object is hit and its GetToolTip gives a non-null element.
        /// When nothing is hit, the outs stay null and zero. When a hit object yields no tooltip,
        /// correctZone and the offsets may already be set even though the result is false.
        /// </summary>
        public bool TryGetTooltipContent(Point mapPoint, out Rect? correctZone, out UIElement tooltip, out double horizontalOffset, out double verticalOffset)
        {
            tooltip = null;
            correctZone = null;
            horizontalOffset = 0;
            verticalOffset = 0;

            // ToList runs the renderer query once, so Count and First read the same snapshot.
            var objectsUnderPoint = m_renderer.GetObjectsUnderPoint(mapPoint).ToList();

            if (objectsUnderPoint.Count > 0)
            {
                var dataObject = objectsUnderPoint.First();

                // A null first entry ends the lookup with false, and later entries are not tried.
                if (dataObject == null)
                {
                    return false;
                }

                m_obj = dataObject;
                m_tooltip = m_obj.GetToolTip(m_control, out horizontalOffset, out verticalOffset);
                correctZone = m_obj.Rect;
                tooltip = m_tooltip;

                return tooltip != null;
            }

            return false;
        }

        #endregion
    }
}
