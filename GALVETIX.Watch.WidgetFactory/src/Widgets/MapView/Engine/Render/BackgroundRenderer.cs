/*
 * Draws a rectangle over the whole visible map control while Enabled is true, by default a
 * translucent white wash with no visible outline. Changes to Enabled, Brush or Pen raise
 * PropertyChanged and set HasChanges.
 */
using System.Windows;
using System.Windows.Media;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
    public class BackgroundRenderer: Renderer
    {
        /// <summary>
        /// Alpha 180 of 255, so the white is about 71% opaque and the map shows faintly through it.
        /// </summary>
        private static readonly SolidColorBrush SDefaultBrush = new SolidColorBrush(new Color
        {
            A = 180,
            R = 255,
            G = 255,
            B = 255
        });

        /// <summary>
        /// Zero thickness, so the outline draws nothing visible.
        /// </summary>
        private static readonly Pen SDefaultPen = new Pen(SDefaultBrush, 0);

        private bool m_enabled;
        private SolidColorBrush m_brush = SDefaultBrush;
        private Pen m_pen = SDefaultPen;

        public bool Enabled
        {
            get => m_enabled;
            set
            {
                if (value == m_enabled)
                {
                    return;
                }

                m_enabled = value;
                OnPropertyChanged();
                HasChanges = true;
            }
        }

        public SolidColorBrush Brush
        {
            get => m_brush;
            set
            {
                if (Equals(value, m_brush))
                {
                    return;
                }

                m_brush = value;
                OnPropertyChanged();
                HasChanges = true;
            }
        }

        public Pen Pen
        {
            get => m_pen;
            set
            {
                if (Equals(value, m_pen))
                {
                    return;
                }

                m_pen = value;
                OnPropertyChanged();
                HasChanges = true;
            }
        }

        /// <summary>
        /// Does nothing when disabled. Otherwise the rectangle runs from (0,0) to the control's
        /// current ActualWidth and ActualHeight, so it follows resizes on each draw.
        /// </summary>
        public override void OnDraw(MapRender mapRender, DrawingContext drawingContext, object obj = null)
        {
            if (!Enabled)
            {
                return;
            }
            var mainRect = new Rect(new Point(0, 0), new Point(mapRender.MapControl.ActualWidth, mapRender.MapControl.ActualHeight));
            drawingContext.DrawRectangle(Brush, Pen, mainRect);
        }
    }
}
