using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// The drawing surface of a pulse graph: it draws the bars it is given.
    /// </summary>
    public class MyCanvas : FrameworkElement
    {
        private IReadOnlyList<GraphRenderResult.Bar> m_bars = new List<GraphRenderResult.Bar>();

        /// <summary>
        /// Bars to draw, in pixels of this surface.
        /// </summary>
        public IReadOnlyList<GraphRenderResult.Bar> Bars
        {
            get { return m_bars; }
            set
            {
                m_bars = value ?? new List<GraphRenderResult.Bar>();
                InvalidateVisual();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            foreach (var bar in m_bars)
                drawingContext.DrawRectangle(bar.Brush, null, bar.Rect);
        }
    }
}
