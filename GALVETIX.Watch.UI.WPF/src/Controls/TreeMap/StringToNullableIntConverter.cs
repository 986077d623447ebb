/*
 * Passes values to the view unchanged and turns edited text back into an int, or into null when
 * the text is not a valid int. ProvideValue returns the instance itself, so it can be written
 * inline in XAML.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    public class StringToNullableIntConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value becomes null. Parsing uses the current culture, not the culture
            // argument, e.g. "42" gives 42, while "" and "abc" give null.
            if (int.TryParse(value?.ToString(), out int result))
                return result;
            return null;
        }
    }
}
