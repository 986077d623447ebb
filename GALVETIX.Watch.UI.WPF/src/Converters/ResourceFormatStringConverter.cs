namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    /// <summary>
    /// Fills a localized format string. Single binding: the value is the format, the converter
    /// parameter its argument. Multi binding: the last value is the format, the values before it
    /// its arguments.
    /// </summary>
    public class ResourceFormatStringConverter : IValueConverter, IMultiValueConverter {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture) {
            var format = value as String;
            return format == null ? value : String.Format(culture, format, parameter);
        }

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            var format = values?.LastOrDefault() as String;
            return format == null ? null : String.Format(culture, format, values.Take(values.Length - 1).ToArray());
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
