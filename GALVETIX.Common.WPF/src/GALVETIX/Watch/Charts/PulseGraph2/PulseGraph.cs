using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Theming;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// Graph of the radio activity of a feed over a time window: a bar a pulse, and a label that
    /// says that all is normal while nothing happens.
    /// </summary>
    public class PulseGraph : System.Windows.Controls.Grid
    {
        /// <summary>
        /// Size of the graph; the views from XLMessages on are the large ones.
        /// </summary>
        public enum View
        {
            XSMessages,
            XLMessages,
            Consolidated
        }

        /// <summary>
        /// What the feed of the graph is doing.
        /// </summary>
        public enum State
        {
            Normal,
            Error,
            AcceptLicense,
            Flap
        }

        public static readonly DependencyProperty ViewTypeProperty =
            DependencyProperty.Register("ViewType", typeof(View), typeof(PulseGraph), new PropertyMetadata(View.XSMessages));

        public static readonly DependencyProperty NormalLabelContentProperty =
            DependencyProperty.Register("NormalLabelContent", typeof(object), typeof(PulseGraph), new PropertyMetadata(null));

        public static readonly DependencyProperty NormalLabelContentVisibilityProperty =
            DependencyProperty.Register("NormalLabelContentVisibility", typeof(Visibility), typeof(PulseGraph), new PropertyMetadata(Visibility.Collapsed));

        // the theme colour of the spans of the quick drawing
        private const string c_fastBrushKey = "PULSE_GRAPH_Legend_System";

        private readonly MyCanvas m_canvas;

        public PulseGraph()
        {
            m_canvas = new MyCanvas();
            Children.Add(m_canvas);
            var label = new ContentPresenter { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            label.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding(nameof(NormalLabelContent)) { Source = this });
            label.SetBinding(VisibilityProperty, new System.Windows.Data.Binding(nameof(NormalLabelContentVisibility)) { Source = this });
            Children.Add(label);
        }

        public View ViewType
        {
            get { return (View)GetValue(ViewTypeProperty); }
            set { SetValue(ViewTypeProperty, value); }
        }

        /// <summary>
        /// What the label shows while nothing happens.
        /// </summary>
        public object NormalLabelContent
        {
            get { return GetValue(NormalLabelContentProperty); }
            set { SetValue(NormalLabelContentProperty, value); }
        }

        public Visibility NormalLabelContentVisibility
        {
            get { return (Visibility)GetValue(NormalLabelContentVisibilityProperty); }
            set { SetValue(NormalLabelContentVisibilityProperty, value); }
        }

        /// <summary>
        /// Draws the bars of the result.
        /// </summary>
        public void Render(GraphRenderResult result)
        {
            m_canvas.Bars = result?.Bars;
        }

        /// <summary>
        /// Draws the spans of the quick result over the whole height.
        /// </summary>
        public void RenderFast(GraphRenderResultLight result)
        {
            if (result == null)
            {
                m_canvas.Bars = null;
                return;
            }
            double width = m_canvas.ActualWidth, height = m_canvas.ActualHeight;
            var brush = GlobalThemeHelper.Instance.CurrentTheme?[c_fastBrushKey] as Brush ?? Brushes.SteelBlue;
            m_canvas.Bars = result.Spans
                .Select(s => new GraphRenderResult.Bar(new Rect(s.Item1 * width, 0, System.Math.Max(1, (s.Item2 - s.Item1) * width), height), brush))
                .ToList();
        }
    }
}
