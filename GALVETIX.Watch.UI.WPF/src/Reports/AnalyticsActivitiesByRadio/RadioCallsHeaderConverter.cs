/*
 * A multi-value converter that also works as a XAML markup extension and fills a header pattern
 * with an integer count. ProvideValue returns one shared static instance, and Convert hands back
 * the input array unchanged when the pattern or count is missing or has the wrong type.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio
{
    public class RadioCallsHeaderConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2)
                return values;

            var text = values[0] as string;

            if (text == null)
                return values;

            int arg;
            var arg1 = values[1];
            // Only a boxed int passes this check, so a count that arrives as a long, double or
            // string falls through to returning the raw array.
            if (arg1 is int)
            {
                arg = (int)arg1;
            }
            else
            {
                return values;
            }

            // For example, {"Calls ({0})", 12} gives "Calls (12)".
            return string.Format(text, arg.ToString());
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }

        private static RadioCallsHeaderConverter converter = new RadioCallsHeaderConverter();
    }
}
