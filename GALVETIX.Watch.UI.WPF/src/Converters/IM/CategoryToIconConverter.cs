/*
 * Maps an IncidentCategory value to an icon from the Icons class for WPF bindings, and returns
 * null wherever no icon should be shown. Like the other converters here, it is its own markup
 * extension, and ConvertBack hands the value back unchanged.
 */
using GALVETIX.Watch.Objects.IM;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters.IM
{
    /// <summary>
    /// Конвертер из категории инцидента в иконку
    /// </summary>
    public class CategoryToIconConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IncidentCategory category;
            // A null value or a value of any other type yields null instead of reaching the cast.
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
                // Unknown and any unlisted category both return null, so no icon is drawn.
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

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
