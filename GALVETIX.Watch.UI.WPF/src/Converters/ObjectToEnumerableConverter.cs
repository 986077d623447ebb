/*
 * Wraps a single bound object in a one-element array so it can feed a collection-typed target.
 * When converting back, it unwraps the first element of an object sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class ObjectToEnumerableConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null stays null rather than becoming an array that holds one null.
            if (value == null)
                return null;
            else
                return new[] { value };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var l = value as IEnumerable<Object>;
            // Only sequences of reference types match IEnumerable<object> through covariance, so a
            // List<int> returns null. An empty sequence also gives null, through FirstOrDefault.
            if(!(value is IEnumerable<Object>))
                return null;

            return l.FirstOrDefault();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
