/*
 * Forwards left and right button presses and mouse moves to interactive map objects under the
 * cursor. Each handler asks the renderer for objects at the pointer position, measured against
 * InputElement. It keeps only those implementing IInteractiveMapObject and hands each one the
 * point relative to the top-left of its Rect. The button handlers visit hits in reverse order and
 * stop once an object reports the event handled. Moves go only to the last hit. The base
 * MouseAction calls these hooks, and it calls the button-up hooks only for presses that stayed
 * within its click tolerance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public class InteractiveMapObjectMouseAction<TDataObject> : MouseAction
    {
        #region Private fields

        private readonly ObjectsRenderer<IMapRenderableObject<TDataObject>, TDataObject> m_renderer;

        #endregion

        #region Public properties

        /// <summary>
        /// Middle button, wheel and double click are not declared, so this action does not ask for
        /// them.
        /// </summary>
        public override MouseEvents InterestedIn { get; } = MouseEvents.Left | MouseEvents.Right | MouseEvents.Move;

        #endregion

        #region Constructor

        public InteractiveMapObjectMouseAction(ObjectsRenderer<IMapRenderableObject<TDataObject>, TDataObject> renderer)
        {
            m_renderer = renderer;
            // The base class already starts active, so this assignment raises no PropertyChanged.
            IsActive = true;
        }

        #endregion

        #region Events handlers

        protected override async Task OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mapPoint = e.GetPosition(InputElement);
            var customMapPoints = m_renderer
                .GetObjectsUnderPoint(mapPoint)
                .OfType<IInteractiveMapObject<TDataObject>>();

            // Button-down walks items reversed, like button-up and moves, so overlapping items
            // are visited from the topmost first in both phases.
            foreach (var point in customMapPoints.Reverse())
            {
                // Handled is checked before each object, so an event already handled elsewhere
                // reaches no object at all.
                if (e.Handled)
                { 
                    break;
                }

                // Example: a map point of (120, 80) over an object whose Rect starts at (100, 50)
                // gives an offset of (20, 30).
                var pointOffset = new Point(mapPoint.X - point.Rect.Left, mapPoint.Y - point.Rect.Top);

                // Objects are awaited one after another, and each result overwrites Handled, so
                // the first true result stops the loop.
                e.Handled = await point.LeftButtonDown(pointOffset);
            }
        }

        protected override async Task OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var mapPoint = e.GetPosition(InputElement);
            var customMapPoints = m_renderer
                .GetObjectsUnderPoint(mapPoint)
                .OfType<IInteractiveMapObject<TDataObject>>();

            foreach (var point in customMapPoints.Reverse())
            {
                if (e.Handled)
                { 
                    break;
                }

                var pointOffset = new Point(mapPoint.X - point.Rect.Left, mapPoint.Y - point.Rect.Top);

                // Same pattern as button-down, so the object that took the press sees the release
                // first.
                e.Handled = await point.LeftButtonUp(pointOffset);
            }
        }

        protected override async Task OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mapPoint = e.GetPosition(InputElement);
            var customMapPoints = m_renderer
                .GetObjectsUnderPoint(mapPoint)
                .OfType<IInteractiveMapObject<TDataObject>>();

            foreach (var point in customMapPoints.Reverse())
            {
                if (e.Handled)
                { 
                    break;
                }

                var pointOffset = new Point(mapPoint.X - point.Rect.Left, mapPoint.Y - point.Rect.Top);

                // The first object returning true claims the right press.
                e.Handled = await point.RightButtonDown(pointOffset);
            }
        }

        protected override async Task OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var mapPoint = e.GetPosition(InputElement);
            var customMapPoints = m_renderer
                .GetObjectsUnderPoint(mapPoint)
                .OfType<IInteractiveMapObject<TDataObject>>();

            foreach (var point in customMapPoints.Reverse())
            {
                if (e.Handled)
                { 
                    break;
                }

                var pointOffset = new Point(mapPoint.X - point.Rect.Left, mapPoint.Y - point.Rect.Top);

                // The first object returning true claims the right release, like the other button
                // handlers.
                e.Handled = await point.RightButtonUp(pointOffset);
            }
        }

        /// <summary>
        /// Unlike the button paths, which go through the base IsActive check, this override runs
        /// regardless of IsActive.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            var mapPoint = e.GetPosition(InputElement);

            // Only one object gets the move, the last interactive one listed, and with none
            // nothing happens.
            var lastIFigure = m_renderer
                .GetObjectsUnderPoint(mapPoint)
                .OfType<IInteractiveMapObject<TDataObject>>()
                .LastOrDefault();

            if (lastIFigure != null)
            {
                var pointOffset = new Point(mapPoint.X - lastIFigure.Rect.Left, mapPoint.Y - lastIFigure.Rect.Top);
                lastIFigure.MouseMove(pointOffset);
            }
        }

        #endregion
    }
}
