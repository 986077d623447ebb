/*
 * Turns a colour string plus an alpha value given as the converter parameter into a frozen
 * SolidColorBrush with that opacity. Input it cannot handle returns Binding.DoNothing, which
 * leaves the target's current value in place.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    class ColorWithAlphaConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs both a non-blank value and an integer parameter. For example, value "Red" with
            // parameter "128" gives a half-transparent red brush.
            if (value != null && !String.IsNullOrWhiteSpace(value.ToString()) && int.TryParse(parameter?.ToString(), out int a))
            {
                try
                {
                    Color color = (Color)ColorConverter.ConvertFromString(value?.ToString());
                    // In the default unchecked context the byte cast keeps only the low eight
                    // bits, so 300 becomes 44 and -1 becomes 255.
                    color.A = (byte)a;
                    var f = new SolidColorBrush(color);
                    // Freezing makes the brush immutable, so WPF can share it across threads and
                    // skip change tracking.
                    f.Freeze();
                    return f;

                }
                catch
                {
                    // An unparseable colour string makes ColorConverter throw; the exception is
                    // swallowed and the binding is left unchanged.
                    return Binding.DoNothing;
                }
            }

            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
