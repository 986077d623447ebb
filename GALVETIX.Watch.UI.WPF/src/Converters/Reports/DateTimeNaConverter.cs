using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Converters.Reports
{
    /// <summary>
    /// Formats a DateTimeEx as text; no value, MinValue and MaxValue show the NA resource text.
    /// </summary>
    public class DateTimeNaConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and values of any other type also fall through to the NA text.
            if (value is DateTimeEx time && time != DateTimeEx.MinValue && time != DateTimeEx.MaxValue)
            {
                return time.ToString("G");
            }
            return Properties.Resources.NA;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only, so a binding that writes back through this converter throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returning itself lets XAML use the converter inline without declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
