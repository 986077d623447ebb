/*
 * Chooses a localized SLA status text from three bound values: an at-risk flag, a breached flag
 * and an IncidentStatus. It follows the same order of checks as SlaCloseToTextConverter. It
 * differs only in how the status is tested when the breached flag is false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.IM;
using ResourcesUI = GALVETIX.Watch.UI.WPF.Properties.Resources;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class SlaReactionToTextConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            if (values == null ||
                values.Length < 3)
                return values;

            var slaAtRisk =
                values[0] as bool?;

            var slaBreached =
                values[1] as bool?;

            // A missing or non-IncidentStatus third value becomes default(IncidentStatus). For the
            // test below, that makes it indistinguishable from a bound zero-valued status.
            var status =
                (values[2] as IncidentStatus?) ?? default(IncidentStatus);

            if (!slaAtRisk.HasValue &&
                !slaBreached.HasValue)
            {
                return ResourcesUI.txt_SLANormal;
            }

            // The breached flag is checked before the at-risk flag, so (true, true) yields
            // txt_SLACompleted.
            if (slaBreached.HasValue &&
                !slaBreached.Value)
            {
                // The test is against the enum's zero value, not against Closed. With flags
                // (false, false) and a default status the result is txt_SLABreached, and any
                // non-zero status gives txt_SLAClosed.
                if (status == default(IncidentStatus))
                {
                    return ResourcesUI.txt_SLABreached;
                }
                else
                {
                    return ResourcesUI.txt_SLAClosed;
                }
            }

            if (slaBreached.HasValue &&
                slaBreached.Value)
            {
                return ResourcesUI.txt_SLACompleted;
            }

            if (slaAtRisk.HasValue &&
                slaAtRisk.Value)
            {
                return ResourcesUI.txt_SLAAtRisk;
            }

            return ResourcesUI.txt_SLANormal;
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes, 
            object parameter, 
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
