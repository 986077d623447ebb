/*
 * Turns the two filter enums, RelativeTimePreset and FilterIMStatuses, into localized display
 * strings taken from the Resources class for WPF bindings. Because the converter derives from
 * MarkupExtension and ProvideValue hands back the instance itself, XAML can use it inline without
 * declaring it as a resource first. Conversion runs one way only: ConvertBack returns the string
 * unchanged and never maps it back to an enum value.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters.Filter
{
    public class FilterEnumToStringConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returning this makes each XAML use of the markup extension resolve to the converter
        /// object itself.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // RelativeTimePreset values without a case here leave the switch and reach the final
            // return null, whereas FilterIMStatuses has a default branch that yields the enum
            // name.
            if (value is RelativeTimePreset)
            {
                switch ((RelativeTimePreset)value)
                {
                    case RelativeTimePreset.Rt1Minutes:
                        return Resources.Enum_RelativeTimePreset_Rt1Minutes;

                    case RelativeTimePreset.Rt5Minutes:
                        return Resources.Enum_RelativeTimePreset_Rt5Minutes;

                    case RelativeTimePreset.Rt10Minutes:
                        return Resources.Enum_RelativeTimePreset_Rt10Minutes;

                    case RelativeTimePreset.Rt15Minutes:
                        return Resources.Enum_RelativeTimePreset_Rt15Minutes;

                    case RelativeTimePreset.Rt1Hour:
                        return Resources.Enum_RelativeTimePreset_Rt1Hour;
                }
            }
            else if (value is FilterIMStatuses)
            {
                switch ((FilterIMStatuses)value)
                {
                    case FilterIMStatuses.All:
                        return Resources.Enum_FilterIMStatuses_All;

                    case FilterIMStatuses.MyOpenIncidents:
                        return Resources.Enum_FilterIMStatuses_MyOpenIncidents;

                    case FilterIMStatuses.PendingAssignment:
                        return Resources.Enum_FilterIMStatuses_PendingAssignment;

                    case FilterIMStatuses.PendingFirstReaction:
                        return Resources.Enum_FilterIMStatuses_PendingFirstReaction;

                    case FilterIMStatuses.PendingResolution:
                        return Resources.Enum_FilterIMStatuses_PendingResolution;

                    case FilterIMStatuses.SLAtRisk:
                        return Resources.Enum_FilterIMStatuses_SLAtRisk;

                    case FilterIMStatuses.SLABreached:
                        return Resources.Enum_FilterIMStatuses_SLABreached;

                    case FilterIMStatuses.Closed:
                        return Resources.Enum_FilterIMStatuses_Closed;

                    case FilterIMStatuses.Deferred:
                        return Resources.Enum_FilterIMStatuses_Deferred;

                    // Any status without a listed case shows its raw enum name from ToString
                    // instead of a localized string.
                    default:
                        return value.ToString();
                }

            }
            // Reached for null, for a value of any type other than the two enums, and for
            // RelativeTimePreset values not listed above.
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
