/*
 * Chooses a Visibility from a from/till pair, and the parameter picks one of two opposite modes.
 * With "forward" in any case, an unset or zero-length range shows the element and a real range
 * collapses it. In any other mode an unset range hides the element and a real range shows it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public class RangeToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var isForwardMode = parameter.ToString().Equals("forward", StringComparison.OrdinalIgnoreCase);
                var from = (DateTimeEx)values[0];
                var till = (DateTimeEx)values[1];
                // default(DateTimeEx) marks an unset bound, and a range whose bounds are equal
                // counts the same as unset.
                if (from == default(DateTimeEx) || till == default(DateTimeEx) || from == till)
                {
                    return isForwardMode ? Visibility.Visible : Visibility.Hidden;
                }

                return isForwardMode ? Visibility.Collapsed : Visibility.Visible;
            }
            catch
            {
                return values;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
