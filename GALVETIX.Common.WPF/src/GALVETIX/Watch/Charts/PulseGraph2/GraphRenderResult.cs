using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Watch.Materials;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// A pulse graph ready to be drawn: one bar a pulse (its time span across, its amplitude up,
    /// in pixels of the drawing), and how many of the pulses were voice calls and data transfers.
    /// </summary>
    public class GraphRenderResult
    {
        private GraphRenderResult(List<Bar> bars, int voiceCalls, int dataCalls)
        {
            Bars = bars;
            VoiceCalls = voiceCalls;
            DataCalls = dataCalls;
        }

        public IReadOnlyList<Bar> Bars { get; }

        public int VoiceCalls { get; }

        public int DataCalls { get; }

        /// <summary>
        /// Lays out the pulses shown that began after the cutoff and reach into the window; a pulse
        /// still going on lasts until the end of the window.
        /// </summary>
        public static GraphRenderResult Create<T>(UiInfoForCalc<T> info) where T : ITimePulse
        {
            var bars = new List<Bar>();
            int voiceCalls = 0, dataCalls = 0;
            double width = info.RenderSize.Width, height = info.RenderSize.Height;
            foreach (var pulse in info.Pulses)
            {
                if (!info.CanShow(pulse) || pulse.Begin == null || pulse.Begin.Time.Ticks < info.Cutoff.Ticks)
                    continue;
                long end = pulse.IsEnded && pulse.End != null ? pulse.End.Time.Ticks : info.Window.Now;
                if (end < info.Window.Start || pulse.Begin.Time.Ticks > info.Window.Now)
                    continue;
                double x1 = Math.Max(0, info.Window.ToFraction(pulse.Begin.Time.Ticks)) * width;
                double x2 = Math.Min(1, info.Window.ToFraction(end)) * width;
                double barHeight = Math.Max(0, Math.Min(1, pulse.GetAmplitude(info.MinLevel, info.MaxLevel))) * height;
                bars.Add(new Bar(new Rect(x1, height - barHeight, Math.Max(1, x2 - x1), barHeight), info.Brush(pulse)));
                if (info.IsData(pulse))
                    dataCalls++;
                else
                    voiceCalls++;
            }
            return new GraphRenderResult(bars, voiceCalls, dataCalls);
        }

        /// <summary>
        /// One pulse on the graph.
        /// </summary>
        public sealed class Bar
        {
            public Bar(Rect rect, Brush brush)
            {
                Rect = rect;
                Brush = brush;
            }

            public Rect Rect { get; }

            public Brush Brush { get; }
        }
    }
}
