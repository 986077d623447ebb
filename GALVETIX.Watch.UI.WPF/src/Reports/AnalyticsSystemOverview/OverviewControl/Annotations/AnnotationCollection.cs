/*
 * Widens a time region so it covers at least five pixels on the chart, while keeping it within the
 * chart's time bounds. The collection holds RegionAnnotation items and adds a static helper for
 * sizing them.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.UI.WPF.Framework.Collections;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl.Annotations
{
    public class AnnotationCollection : AddRangeObservableCollection<RegionAnnotation>
    {
        private const int C_MIN_PIXELS = 5;

        public static Tuple<DateTimeEx, DateTimeEx> CoerceRegion(DateTimeEx start, DateTimeEx stop, DateTimeEx visibleMinimum, DateTimeEx visibleMaximum,
                                                            DateTimeEx chartStart, DateTimeEx chartStop, double chartWidth)
        {
            DateTimeEx newStart = start;
            DateTimeEx newStop = stop;
            // Minimum span is the visible time per pixel times five; for example, 1000 ms shown
            // over 200 px gives 5 ms per pixel, so the minimum is 25 ms.
            TimeSpan minInterval = TimeSpan.FromMilliseconds((visibleMaximum - visibleMinimum).TotalMilliseconds / chartWidth * C_MIN_PIXELS);
            TimeSpan currentInterval = stop - start;
            if (currentInterval < minInterval)
            {
                TimeSpan leftOffset, rightOffset;
                // The shortfall is split evenly; a 10 ms region against a 25 ms minimum grows 7.5
                // ms on each side.
                leftOffset = rightOffset = TimeSpan.FromMilliseconds((minInterval - currentInterval).TotalMilliseconds / 2);
                // If growing left would pass chartStart, the left growth stops at chartStart and
                // the rest is moved to the right side.
                if (start - leftOffset < chartStart)
                {
                    rightOffset = rightOffset + (leftOffset - (start - chartStart));
                    leftOffset = start - chartStart;
                }
                // The same shift applies in the other direction; the clamps below still hold the
                // result inside the chart if the whole chart is shorter than the minimum.
                if (stop + rightOffset > chartStop)
                {
                    leftOffset = leftOffset + (rightOffset - (chartStop - stop));
                    rightOffset = chartStop - stop;
                }
                newStart = start - leftOffset >= chartStart ? start - leftOffset : chartStart;
                newStop = stop + rightOffset <= chartStop ? stop + rightOffset : chartStop;
            }
            return Tuple.Create(newStart, newStop);
        }
    }
}
