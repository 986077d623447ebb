/*
 * Holds XAML value converters that double as markup extensions. Each one returns itself from
 * ProvideValue, so it can be written inline in a binding without being declared as a resource.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Widgets.IM
{
    public class SlaToColorConverter : MarkupExtension, IValueConverter
    {
        #region Overrides of MarkupExtension

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the instance itself lets the same object act as the binding's converter.
            return this;
        }

        #endregion

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value becomes DarkGray. A bool becomes Red for false and ForestGreen for
            // true. Any other value is passed through unchanged, so a string such as "n/a" comes
            // back as "n/a".
            if (value == null)
                return Brushes.DarkGray;
            if (value is bool v)
                return v == false ? Brushes.Red : Brushes.ForestGreen;
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public partial class EventInfoConverter : MarkupExtension, IValueConverter
    {
        #region Overrides of MarkupExtension

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion

        #region Implementation of IValueConverter

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
