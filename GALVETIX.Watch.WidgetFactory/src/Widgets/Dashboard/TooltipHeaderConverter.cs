/*
 * Builds a tooltip header from two bound values, using the first as a format string and the second
 * as its argument.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dashboard
{
    public class TooltipHeaderConverter : System.Windows.Markup.MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                if (values.Length == 2)
                {
                    if (values[0] is string format)
                        return string.Format(format, values[1]);
                }
            }

            // Binding.DoNothing leaves the target's current value in place when the values are
            // missing, are not exactly two, or the first is not a string.
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
