using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Time;
using GALVETIX.Watch.Materials;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// What a pulse graph is drawn from: the pulses, the size of the drawing, the level range the
    /// amplitudes are measured in, the time window, and how each pulse is shown.
    /// </summary>
    public class UiInfoForCalc<T> where T : ITimePulse
    {
        /// <param name="cutoff">pulses that began before this moment are not shown</param>
        /// <param name="canShow">whether a pulse is shown</param>
        /// <param name="isData">whether a pulse is a data transfer (else a voice call)</param>
        /// <param name="brush">the colour of a pulse</param>
        public UiInfoForCalc(IList<T> pulses, Size renderSize, double minLevel, double maxLevel, TimeWindow2 window,
            DateTimeEx cutoff, Func<T, bool> canShow, Func<T, bool> isData, Func<T, Brush> brush)
        {
            Pulses = pulses;
            RenderSize = renderSize;
            MinLevel = minLevel;
            MaxLevel = maxLevel;
            Window = window;
            Cutoff = cutoff;
            CanShow = canShow;
            IsData = isData;
            Brush = brush;
        }

        public IList<T> Pulses { get; }

        public Size RenderSize { get; }

        public double MinLevel { get; }

        public double MaxLevel { get; }

        public TimeWindow2 Window { get; }

        public DateTimeEx Cutoff { get; }

        public Func<T, bool> CanShow { get; }

        public Func<T, bool> IsData { get; }

        public Func<T, Brush> Brush { get; }
    }
}
