/*
 * Draws an animated bar chart of values between 0 and 1, each bar topped by a slowly falling cap.
 * SetData only stores target values. A background timer moves each bar toward its target every 10
 * ms, and a dispatcher timer asks WPF to redraw every 60 ms. Because the update timer runs off the
 * UI thread, SetData, the update step and OnRender all lock the point list. Start and Pause switch
 * both timers together.
 */
using GALVETIX.Lock;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Controls.Spectrogram
{
    public sealed class Histogram : System.Windows.Controls.Control
    {
        private DispatcherTimer m_timer = new DispatcherTimer();

        private System.Collections.Generic.List<SpectroPoint> m_points =
            new System.Collections.Generic.List<SpectroPoint>();

        private System.Threading.Timer m_sysTimer;
        private double m_calculatedBarWidth;
        /// <summary>
        /// Height of each cap in device-independent pixels; bar heights are scaled to the space
        /// left above it.
        /// </summary>
        private double m_capHeight = 1.0f;

        public LinearGradientBrush BarBrush { get; set; }
        public SolidColorBrush CapBrush { get; set; }

        private double m_barOffset = 1;
        private double m_minBarWidth = 2;

        public Histogram()
        {
            m_timer = new DispatcherTimer();
            m_timer.Interval = TimeSpan.FromMilliseconds(60);
            m_timer.Tick += timer_Tick;
            SnapsToDevicePixels = ClipToBounds = true;
            // ActualHeight is still 0 here, so OnRender resets the end points each frame; the
            // gradient then runs from red at the top to green at the bottom of the current height.
            BarBrush = new LinearGradientBrush(Colors.Red, Colors.Green, new Point(0, 0), new Point(0, ActualHeight));
            BarBrush.MappingMode = BrushMappingMode.Absolute;
            CapBrush = Brushes.Blue;
            // The control starts with 32 random bars advanced by ten update steps, so it shows
            // bars before any SetData call.
            var r = new Random();

            double[] ts = new double[32];
            for (int i = 0; i < ts.Length; i++)
            {
                ts[i] = r.NextDouble();
            }
            SetData(ts);
            for (int i = 0; i < 10; i++)
            {
                updatePoints();
            }
        }

        public void Start()
        {
            if (m_sysTimer != null) return;

            // Ticks begin immediately and repeat every 10 ms on a thread-pool thread; the null
            // check above keeps a second Start from creating another timer.
            m_sysTimer = new System.Threading.Timer(a => { updatePoints(); }, null, 0, 10);

            m_timer.Start();
        }

        public void Pause()
        {
            if (m_sysTimer == null) return;
            m_timer.Stop();
            m_sysTimer.Dispose();
            m_sysTimer = null;
        }

        /// <summary>
        /// Targets drop to zero before the timers stop, so bars freeze at their current height and
        /// fall once started again.
        /// </summary>
        public void Stop()
        {
            foreach (var point in m_points)
            {
                point.Update(0);
            }
            Pause();
        }

        /// <summary>
        /// Existing points are reused so their bar and cap heights carry over. Extra points are
        /// removed when data is shorter, and new points starting at zero are added when it is
        /// longer.
        /// </summary>
        public void SetData(double[] data)
        {
            using (LockManager.Lock(m_points))
            {
                if (m_points.Count > data.Length)
                {
                    m_points.RemoveRange(data.Length, m_points.Count - data.Length);
                }

                for (int i = 0; i < m_points.Count; i++)
                {
                    m_points[i].Update(data[i]);
                }

                for (int i = m_points.Count; i < data.Length; i++)
                {
                    m_points.Add(new SpectroPoint(data[i]));
                }
            }
        }

        private void updatePoints()
        {
            using (LockManager.Lock(m_points))
            {
                foreach (var point in m_points)
                {
                    point.Update();
                }
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if (BarBrush != null)
            {
                BarBrush.StartPoint = new Point(0, 0);
                BarBrush.EndPoint = new Point(0, ActualHeight);
                BarBrush.MappingMode = BrushMappingMode.Absolute;
            }

            drawingContext.DrawRectangle(
                Background,
                null,
                new Rect(
                    0,
                    0,
                    ActualWidth,
                    ActualHeight));

            if (m_points.Count == 0 || ActualHeight == 0 || ActualWidth == 0) return;

            // The width left after the 1 px gaps is shared among all bars: 330 px with 32 bars
            // gives (330 - 31) / 32 ≈ 9.34. Widths below 2 px are held at 2, and bars past the
            // edge are clipped.
            double barWidth = ((ActualWidth) - m_barOffset * (m_points.Count - 1)) / m_points.Count;
            if (barWidth < m_minBarWidth) barWidth = m_minBarWidth;
            m_calculatedBarWidth = barWidth;

            using (LockManager.Lock(m_points))
            {
                for (int i = 0; i < m_points.Count; i++)
                {
                    // Heights are truncated to whole pixels. Caps are drawn in a second pass so
                    // that they sit over the bars.
                    int h = (int)(m_points[i].BarValue * (ActualHeight - m_capHeight));
                    Rect rect = new Rect(i * (barWidth + m_barOffset),
                        ActualHeight - h, barWidth, h);
                    drawingContext.DrawRectangle(BarBrush, null, rect);
                }

                for (int i = 0; i < m_points.Count; i++)
                {
                    var h = (int)(m_points[i].CapValue * (ActualHeight - m_capHeight));
                    Rect rect = new Rect(
                        i * (barWidth + m_barOffset),
                        ActualHeight - h - m_capHeight, barWidth, m_capHeight);
                    drawingContext.DrawRectangle(CapBrush, null, rect);
                }
            }
        }

        /// <summary>
        /// Animation state of one bar: Value is the target, BarValue the drawn height and CapValue
        /// the cap's height.
        /// </summary>
        private class SpectroPoint
        {
            public const double capSpeedDown = 0.005;
            public const double barSpeedDown = 0.012;
            public const double barSpeedUp = 0.1;

            public double Value { get; private set; }
            public double BarValue { get; private set; }
            public double CapValue { get; private set; }

            public SpectroPoint(double value)
            {
                Update(value);
            }

            public void Update(double value)
            {
                Value = value;
            }

            /// <summary>
            /// Each step moves the bar up by 0.1 or down by 0.012 without overshooting, and lets
            /// the cap fall by 0.005 but never below the bar. Once the bar reaches its target, the
            /// target resets to 0 so the bar then decays. A target of 0.5 from zero is reached in
            /// about five steps and falls back over about 42.
            /// </summary>
            public void Update()
            {
                if (BarValue > Value)
                {
                    BarValue -= barSpeedDown;
                    if (BarValue < Value)
                        BarValue = Value;
                }
                if (BarValue < Value)
                {
                    BarValue += barSpeedUp;
                    if (BarValue > Value)
                        BarValue = Value;
                }
                CapValue -= capSpeedDown;

                if (CapValue < BarValue)
                {
                    CapValue = BarValue;
                }

                if (BarValue == Value)
                {
                    Value = 0;
                }
            }
        }
    }
}
