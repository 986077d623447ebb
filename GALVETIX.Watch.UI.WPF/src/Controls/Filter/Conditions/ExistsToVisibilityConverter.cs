/*
 * Shows an element as Visible when any bound value is boolean true, otherwise Collapsed; the
 * markup extension hands XAML one shared converter instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Common.Collections;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions
{
    public class ExistsToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        private static ExistsToVisibilityConverter converter = new ExistsToVisibilityConverter();

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null array, or elements that are false or not bool (such as unset binding values),
            // give Collapsed.
            return values != null && values.Exists(el => el is bool && (bool) el) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The incoming value is wrapped as a single-element array whatever the number of
            // target types.
            return new []{value};
        }
    }
}
