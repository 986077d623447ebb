/*
 * Scales a double between gigabytes and megabytes in a two-way binding, using a factor of 1024.
 * Non-double values, such as ints or strings, return Binding.DoNothing in both directions.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
     class GbToMbConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is double)
            {
                double val = (double)value;
                // Example: 1.5 becomes 1536.
                return val * 1024;
            }

            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is double)
            {
                double val = (double)value;
                // Reverses Convert, so 2048 entered in the target is stored as 2.0 on the source.
                return val  / 1024;
            }

            return Binding.DoNothing;
        }
    }
}
