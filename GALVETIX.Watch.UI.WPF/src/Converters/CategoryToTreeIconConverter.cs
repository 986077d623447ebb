/*
 * Turns an IncidentCategory value into one of three icon resources from Icons, for tree nodes
 * bound either directly or through a multi-binding whose first value carries the category. Both
 * Convert overloads apply the same switch, and ProvideValue returns the instance itself so the
 * converter can be written inline in XAML without a resource declaration.
 */
using GALVETIX.Watch.Objects.IM;
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    /// <summary>
    /// Maps an incident category to its tree icon, either from a single binding or from the first
    /// value of a multi-binding. A null, a non-category value, Unknown or an unlisted category all
    /// yield null, so no icon is shown.
    /// </summary>
    public class CategoryToTreeIconConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Single-binding path: the type test rejects null and boxed values of other types before
        /// the cast, so the cast cannot throw. For example, IncidentCategory.Security yields
        /// Icons.Icon_Watch_o_security.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IncidentCategory source;
            if (value != null && value is IncidentCategory)
            {
                source = (IncidentCategory)value;
            }
            else
            {
                return null;
            }
            switch (source)
            {
                case (IncidentCategory.Unknown): return null;
                case (IncidentCategory.Security): return Icons.Icon_Watch_o_security;
                case (IncidentCategory.Application): return Icons.Icon_Watch_o_app;
                case (IncidentCategory.RadioSystems): return Icons.Icon_Watch_o_radio_system;
            }

            return null;
        }
        /// <summary>
        /// Hands the value back unchanged, unlike the multi-binding ConvertBack, which throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Only values[0] is read, so extra values are ignored and an empty array yields null. This
        /// switch must stay in step with the single-binding overload so that both paths show the
        /// same icon.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IncidentCategory source;
            if (values.Length >= 1 && values[0] != null)
            {
                object val = values[0];
                if (val is IncidentCategory)
                {
                    source = (IncidentCategory)val;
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
            switch (source)
            {
                case (IncidentCategory.Unknown): return null;
                case (IncidentCategory.Security): return Icons.Icon_Watch_o_security;
                case (IncidentCategory.Application): return Icons.Icon_Watch_o_app;
                case (IncidentCategory.RadioSystems): return Icons.Icon_Watch_o_radio_system;
            }
            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
