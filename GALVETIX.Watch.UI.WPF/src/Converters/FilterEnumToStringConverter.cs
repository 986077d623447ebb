/*
 * Turns RelativeTimePreset and FilterIMStatuses enum values into localized display text from
 * Properties.Resources, so filter choices can be bound to the UI. It converts one way only:
 * ConvertBack passes the value through, and ProvideValue returns the instance so XAML can use it
 * inline.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class FilterEnumToStringConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A RelativeTimePreset member without a case here falls past this switch. It then
            // fails the FilterIMStatuses test and ends as null rather than its name.
            if (value is RelativeTimePreset)
            {
                switch ((RelativeTimePreset)value)
                {
                    case RelativeTimePreset.Rt1Minutes: return Properties.Resources.Enum_RelativeTimePreset_Rt1Minutes;
                    case RelativeTimePreset.Rt5Minutes: return Properties.Resources.Enum_RelativeTimePreset_Rt5Minutes;
                    case RelativeTimePreset.Rt10Minutes: return Properties.Resources.Enum_RelativeTimePreset_Rt10Minutes;
                    case RelativeTimePreset.Rt15Minutes: return Properties.Resources.Enum_RelativeTimePreset_Rt15Minutes;
                    case RelativeTimePreset.Rt1Hour: return Properties.Resources.Enum_RelativeTimePreset_Rt1Hour;
                }
            }

            // Unlike the time presets, status values have a fallback, so an unlisted member still
            // produces text instead of null.
            if (value is FilterIMStatuses)
            {
                switch ((FilterIMStatuses)value)
                {
                    case FilterIMStatuses.All: return Properties.Resources.Enum_FilterIMStatuses_All;
                    case FilterIMStatuses.MyOpenIncidents: return Properties.Resources.Enum_FilterIMStatuses_MyOpenIncidents;
                    case FilterIMStatuses.PendingAssignment: return Properties.Resources.Enum_FilterIMStatuses_PendingAssignment;
                    case FilterIMStatuses.PendingFirstReaction: return Properties.Resources.Enum_FilterIMStatuses_PendingFirstReaction;
                    case FilterIMStatuses.PendingResolution: return Properties.Resources.Enum_FilterIMStatuses_PendingResolution;
                    case FilterIMStatuses.SLAtRisk: return Properties.Resources.Enum_FilterIMStatuses_SLAtRisk;
                    case FilterIMStatuses.SLABreached: return Properties.Resources.Enum_FilterIMStatuses_SLABreached;
                    case FilterIMStatuses.Closed: return Properties.Resources.Enum_FilterIMStatuses_Closed;
                    case FilterIMStatuses.Deferred: return Properties.Resources.Enum_FilterIMStatuses_Deferred;
                    // Any other member, such as an integer cast to FilterIMStatuses that no case
                    // lists, is shown by its ToString name.
                    default:
                        return value.ToString();
                }
            }
            // Reached by null, by any other type and by unmapped time presets, so the caller gets
            // no text.
            return null;
        }


        /// <summary>
        /// Returns the display text as it is; the text is not mapped back to an enum member.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
