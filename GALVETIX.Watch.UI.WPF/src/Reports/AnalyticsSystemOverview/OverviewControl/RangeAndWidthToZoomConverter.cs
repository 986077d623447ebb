/*
 * Multi-value converter that turns a time range (values 0 and 1), a width (value 2) and a
 * logical-zoom flag (value 3) into a horizontal scale Size. The scale is the range's milliseconds
 * divided by width times ZoomMs, and it is never below 1. A wrong type, a cleared flag, an empty
 * or unset range, or a zero width each yields Size(1,1). ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public class RangeAndWidthToZoomConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(values[0] is DateTimeEx) || !(values[1] is DateTimeEx) || !(values[2] is double) || !(values[3] is bool))
            {
                return new Size(1, 1);
            }

            var ZoomMs = 2_000;
            // A parameter that parses to a positive integer replaces the default of 2000 ms per
            // width unit; zero or a negative number keeps 2000.
            if (int.TryParse(parameter?.ToString(), out var ms))
            {
                ZoomMs = ms > 0 ? ms : ZoomMs;
            }

            var from = (DateTimeEx)values[0];
            var till = (DateTimeEx)values[1];
            var width = (double)values[2];
            var logicalZoom = (bool)values[3];

            if (!logicalZoom)
            {
                return new Size(1, 1);
            }

            if (from == till || from == DateTimeEx.MinValue || till == DateTimeEx.MinValue || width == 0)
            {
                return new Size(1, 1);
            }
            // Example: a 60 s range (60000 ms) over width 10 with ZoomMs 2000 gives 60000 / 20000
            // = 3, so Size(3,1); a 10 s range gives 0.5, which is raised to 1.
            var zoom = (till - from).TotalMilliseconds / (width * ZoomMs);
            if (zoom < 1)
            {
                zoom = 1;
            }
            return new Size(zoom, 1);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
