/*
 * Picks the SLA icon for an incident from two nullable flags and its status, as a multi-binding
 * converter used inline in XAML. The checks run in a fixed order: both flags missing, then a false
 * second flag, then a true second flag, then a true first flag, with the normal icon as the last
 * resort.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF.Controls.Converters;
    using GALVETIX.Watch.Objects.IM;

    public class SlaCloseToIconConverter : MarkupExtension, IMultiValueConverter {
        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            // Fewer than three values return the input array itself rather than an icon.
            if (values == null || values.Length < 3)
                return values;

            var isCloseToBreached = values[0] as bool?;
            var isBreached = values[1] as bool?;
            // A missing or non-IncidentStatus third value becomes the enum's default.
            var incidentStatus = (values[2] as IncidentStatus?).GetValueOrDefault();

            if (!isCloseToBreached.HasValue && !isBreached.HasValue)
                return Icons.Icon_Watch_SLA_normal;

            // A false second flag yields the breached icons, and only here does the status matter:
            // Closed picks the closed variant.
            if (isBreached.HasValue && !isBreached.Value) {
                // if (SlaStatusValue == false && IncidentStatus == IncidentStatus.Closed) Icon_Watch_SLA_breached_closed    
                if (incidentStatus == IncidentStatus.Closed) {
                    return Icons.Icon_Watch_SLA_breached_closed;
                }
                // if (SlaStatusValue == false && IncidentStatus != IncidentStatus.Closed) Icon_Watch_SLA_breached
                else {
                    return Icons.Icon_Watch_SLA_breached;
                }
            }

            // if SlaStatusValue == true Icon_Watch_SLA_completed
            if (isBreached.HasValue && isBreached.Value)
                return Icons.Icon_Watch_SLA_completed;

            // if SlaCloseToValue == true Icon_Watch_SLA_at_risk
            if (isCloseToBreached.HasValue && isCloseToBreached.Value)
                return Icons.Icon_Watch_SLA_at_risk;

            // Reached only when the second flag is null and the first is false.
            return Icons.Icon_Watch_SLA_normal;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        public override Object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
