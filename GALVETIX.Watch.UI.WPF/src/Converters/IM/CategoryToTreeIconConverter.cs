/*
 * Turns an IncidentCategory into an icon object from Icons for use in bindings, either as a
 * single-value converter or as a multi-value converter that looks only at the first value. Any
 * null, non-category or unmapped input gives null, so no icon is shown. ProvideValue returns the
 * instance itself, which lets XAML create the converter inline as a markup extension rather than
 * declaring it as a resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Charts;
using GALVETIX.Watch.Objects.IM;

namespace GALVETIX.Watch.UI.WPF.Converters.IM
{
    public class CategoryToTreeIconConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// The type check rejects both null and values of any other type, so a missing category
        /// yields no icon instead of an exception.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IncidentCategory category;
            if (value != null && value is IncidentCategory)
            {
                category = (IncidentCategory)value;
            }
            else
            {
                return null;
            }
            switch (category)
            {
                // Unknown and any unlisted category both show no icon.
                case IncidentCategory.Unknown:
                    return null;
                case IncidentCategory.Security:
                    return Icons.Icon_Watch_o_security;
                case IncidentCategory.Application:
                    return Icons.Icon_Watch_o_app;
                case IncidentCategory.RadioSystems:
                    return Icons.Icon_Watch_o_radio_system;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Hands the value back unchanged instead of recovering a category from an icon.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        /// <summary>
        /// Returning this means every XAML use creates its own converter instance.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Keeps the same category-to-icon mapping as the single-value Convert; any later values in
        /// the array only serve to retrigger the binding and are never read.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            IncidentCategory category;
            // An empty values array gives null rather than an index error.
            if (values.Length >= 1)
            {
                var value = values[0];
                if (value != null && value is IncidentCategory)
                {
                    category = (IncidentCategory)value;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            switch (category)
            {
                case IncidentCategory.Unknown:
                    return null;
                case IncidentCategory.Security:
                    return Icons.Icon_Watch_o_security;
                case IncidentCategory.Application:
                    return Icons.Icon_Watch_o_app;
                case IncidentCategory.RadioSystems:
                    return Icons.Icon_Watch_o_radio_system;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The multi-value path has no reverse conversion, so a two-way binding through it throws
        /// here.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
