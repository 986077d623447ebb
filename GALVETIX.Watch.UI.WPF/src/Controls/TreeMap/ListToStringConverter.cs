/*
 * Shows a List<int> as comma-separated text; for example 1, 2 and 3 become "1, 2, 3". Any other
 * value, null included, becomes an empty string. Conversion is one way only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    public class ListToStringConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is List<int> list)
            {
                return string.Join(", ", list.Select(x => x.ToString()));
            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
