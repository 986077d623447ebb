/*
 * Returns true when every bound value equals the first or all of them are null, for comparing
 * several bindings in XAML.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF.Controls.Converters;

    public class MultiValueEqualityConverter : MarkupExtension, IMultiValueConverter {
        public override Object ProvideValue(IServiceProvider serviceProvider) { return this; }

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            // ("a","a") gives true, (null,null) true through the second test, ("a",null) false, a
            // null array false, and an empty array true.
            return (values?.All(o => o?.Equals(values[0]) == true) == true
                    || values?.All(o => o == null) == true);
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
