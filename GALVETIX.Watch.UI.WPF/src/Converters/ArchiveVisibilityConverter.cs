/*
 * Maps a filter status to a Visibility for XAML bindings. Only FilterIMStatuses.Closed shows the
 * element; every other status, a null value or a value of any other type collapses it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class ArchiveVisibilityConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is FilterIMStatuses)
            {
                var status = (FilterIMStatuses)value;
                switch (status)
                {
                    case FilterIMStatuses.Closed: return Visibility.Visible;
                    default: return Visibility.Collapsed;
                }
            }
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Turns a Visibility back into a bool that is true only for Visible. Anything that is not
        /// a Visibility gives false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility)
            {
                var visibility = (Visibility)value;
                return visibility == Visibility.Visible;
            }
            return false;
        }

        /// <summary>
        /// Returning the instance itself lets XAML use the converter inline as a markup extension,
        /// without declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
