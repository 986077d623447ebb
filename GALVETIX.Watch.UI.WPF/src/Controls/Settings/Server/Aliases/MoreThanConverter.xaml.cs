/*
 * Markup-extension converter that returns whether a bound int is greater than the integer in
 * ConverterParameter. ProvideValue returns the instance itself, so XAML can use it inline without
 * declaring a resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    class MoreThanConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: value 3 with parameter "1" gives true. A non-int value or a parameter that
            // does not parse gives Binding.DoNothing.
            if (value is int v)
                if (int.TryParse(parameter?.ToString(), out var p))
                    return v > p;

            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
