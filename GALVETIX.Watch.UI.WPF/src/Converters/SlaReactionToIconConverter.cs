/*
 * Picks the SLA reaction icon for an incident from its arrival flags and status, as a
 * multi-binding converter used inline in XAML. The checks run in the same order as in
 * SlaCloseToIconConverter: both flags missing, false breached flag, true breached flag, true
 * close-to flag, then the normal icon. The status test differs.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF.Controls.Converters;
    using GALVETIX.Watch.Objects.IM;

    public class SlaReactionToIconConverter : MarkupExtension, IMultiValueConverter {
        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            // Fewer than three values return the input array itself rather than an icon.
            if (values == null || values.Length < 3)
                return values;

            var IsArrivalCloseToBreached = values[0] as bool?;
            var IsArrivalbreached = values[1] as bool?;
            // A missing or non-IncidentStatus third value becomes the enum's default.
            var incidentStatus = (values[2] as IncidentStatus?).GetValueOrDefault();

            if (!IsArrivalCloseToBreached.HasValue && !IsArrivalbreached.HasValue)
                return Icons.Icon_Watch_SLA_normal;

            // A false breached flag yields the breached icons; any status other than New picks the
            // closed variant, so only New shows the plain breached icon.
            if (IsArrivalbreached.HasValue && !IsArrivalbreached.Value) {
                // if (ArrivalBreachedValue == false && ArrivalIncidentStatus != New) Icon_Watch_SLA_breached_closed 
                if (incidentStatus != IncidentStatus.New) {
                    return Icons.Icon_Watch_SLA_breached_closed;
                }
                // if (ArrivalBreachedValue == false && ArrivalIncidentStatus == New) Icon_Watch_SLA_breached
                else {
                    return Icons.Icon_Watch_SLA_breached;
                }
            }

            // if ArrivalBreachedValue == true Icon_Watch_SLA_completed
            if (IsArrivalbreached.HasValue && IsArrivalbreached.Value)
                return Icons.Icon_Watch_SLA_completed;

            // if ArrivalCloseToBreachedValue == true Icon_Watch_SLA_at_risk
            if (IsArrivalCloseToBreached.HasValue && IsArrivalCloseToBreached.Value)
                return Icons.Icon_Watch_SLA_at_risk;

            // Reached only when the breached flag is null and the close-to flag is false.
            return Icons.Icon_Watch_SLA_normal;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        public override Object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
