using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Time;
using GALVETIX.Watch.Materials;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// A pulse graph laid out quickly: only the time spans with activity, as fractions of the
    /// window (0 its beginning, 1 its end), drawn over the whole height.
    /// </summary>
    public class GraphRenderResultLight
    {
        private GraphRenderResultLight(List<Tuple<double, double>> spans)
        {
            Spans = spans;
        }

        /// <summary>
        /// Beginning and end of each span, in fractions of the window, in time order.
        /// </summary>
        public IReadOnlyList<Tuple<double, double>> Spans { get; }

        /// <param name="merge">overlapping spans are joined into one</param>
        /// <param name="cutoff">pulses that began before this moment are left out</param>
        public static GraphRenderResultLight Create<T>(IList<T> pulses, TimeWindow2 window, bool merge, DateTimeEx cutoff, Func<T, bool> canShow)
            where T : ITimePulse
        {
            var spans = new List<Tuple<double, double>>();
            foreach (var pulse in pulses)
            {
                if (!canShow(pulse) || pulse.Begin == null || pulse.Begin.Time.Ticks < cutoff.Ticks)
                    continue;
                long end = pulse.IsEnded && pulse.End != null ? pulse.End.Time.Ticks : window.Now;
                if (end < window.Start || pulse.Begin.Time.Ticks > window.Now)
                    continue;
                spans.Add(Tuple.Create(Math.Max(0, window.ToFraction(pulse.Begin.Time.Ticks)), Math.Min(1, window.ToFraction(end))));
            }
            spans = spans.OrderBy(s => s.Item1).ToList();
            if (merge)
            {
                var merged = new List<Tuple<double, double>>();
                foreach (var span in spans)
                {
                    var last = merged.LastOrDefault();
                    if (last != null && span.Item1 <= last.Item2)
                        merged[merged.Count - 1] = Tuple.Create(last.Item1, Math.Max(last.Item2, span.Item2));
                    else
                        merged.Add(span);
                }
                spans = merged;
            }
            return new GraphRenderResultLight(spans);
        }
    }
}
