/*
 * Computes a width by subtracting the second bound double from the first, for a multi-binding of
 * exactly two numeric values. ProvideValue returns the instance so XAML can use it inline.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class SeveritWidthConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs exactly two values, both boxed doubles; for example, 120.0 and 24.0 give 96.0.
            // Any other count or type yields the boolean false, not a number.
            if (values.Length == 2)
            {
                object val1 = values[0];
                if (val1 is double)
                {
                    double width = (double)val1;
                    object val2 = values[1];
                    if (val2 is double)
                    {
                        double gridHeight = (double)val2;
                        return width - gridHeight;
                    }
                }
            }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
