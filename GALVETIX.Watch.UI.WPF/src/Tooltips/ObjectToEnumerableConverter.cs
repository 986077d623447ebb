/*
 * Binding converter that wraps a single value in a one-element array for targets that expect a
 * collection, and leaves null as null. ConvertBack returns the first item of an IEnumerable of
 * objects, or null otherwise. ProvideValue returns itself, so it can be used directly in XAML.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Tooltips {
    public class ObjectToEnumerableConverter : MarkupExtension, IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null)
                return null;

            return new[]{value};
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return value is IEnumerable<object> objects ? objects.FirstOrDefault() : null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
}
