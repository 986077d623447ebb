using System;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// The span of time a pulse graph shows: its length, ending at <see cref="Now"/>.
    /// </summary>
    public class TimeWindow2
    {
        public TimeWindow2(TimeSpan length)
        {
            Length = length;
        }

        public TimeSpan Length { get; }

        /// <summary>
        /// The end of the window, in UTC ticks.
        /// </summary>
        public long Now { get; set; }

        /// <summary>
        /// The beginning of the window, in UTC ticks.
        /// </summary>
        public long Start => Now - Length.Ticks;

        /// <summary>
        /// Where the moment lies in the window: 0 at its beginning, 1 at its end (not clamped).
        /// </summary>
        public double ToFraction(long ticks)
        {
            return Length.Ticks == 0 ? 0 : (double)(ticks - Start) / Length.Ticks;
        }
    }
}
