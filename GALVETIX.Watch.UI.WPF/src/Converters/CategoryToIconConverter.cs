/*
 * Maps a bound IncidentCategory value to one of the icon resources in Icons. Because ProvideValue
 * returns the instance, the converter can be written inline in XAML as a markup extension.
 * Non-category input, Unknown and any unlisted category all produce null, so the bound target
 * shows no icon.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class CategoryToIconConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returns Symbol of a specific category
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IncidentCategory category;
            
            // Any value that is not a boxed IncidentCategory, null included, ends the conversion
            // with no icon.
            if (null != value && value is IncidentCategory)
            {
                category = (IncidentCategory)value;
            }
            else
            {
                return null;
            }
            
            switch (category)
            {
                // Unknown incidents and any category not listed below show no icon.
                case IncidentCategory.Unknown:
                    return null;
                case IncidentCategory.Security:
                    return Icons.Icon_Watch_Security;
                case IncidentCategory.Application:
                    return Icons.Icon_Watch_App;
                case IncidentCategory.RadioSystems:
                    return Icons.Icon_Watch_Radio_system;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the incoming value unchanged instead of mapping an icon back to a category.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
