/*
 * Chooses a localized SLA status text from three bound values: an at-risk flag, a breached flag
 * and an IncidentStatus. It returns the first match in a fixed order. The breached flag is checked
 * before the at-risk flag, and the status only matters when the breached flag is false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.IM;
using ResourcesUI = GALVETIX.Watch.UI.WPF.Properties.Resources;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class SlaCloseToTextConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // With a null array or fewer than three values, the text logic is skipped and the
            // input array itself is returned.
            if (values == null ||
                values.Length < 3)
                return values;

            var slaAtRisk =
                values[0] as bool?;

            var slaBreached =
                values[1] as bool?;

            // A third value that is not an IncidentStatus becomes default(IncidentStatus), which
            // only equals Closed if Closed is the enum's zero member.
            var status =
                (values[2] as IncidentStatus?) ?? default(IncidentStatus);

            // If neither flag is a bool, for example both are unset, the normal text is shown.
            if (!slaAtRisk.HasValue &&
                !slaBreached.HasValue)
            {
                return ResourcesUI.txt_SLANormal;
            }

            // The order of checks decides the text. With flags (true, false) and status Closed the
            // result is txt_SLAClosed, and with any other status it is txt_SLABreached. With
            // (true, true) the result is txt_SLACompleted, so the at-risk flag is never consulted.
            if (slaBreached.HasValue &&
                !slaBreached.Value)
            {
                if (status == IncidentStatus.Closed)
                {
                    return ResourcesUI.txt_SLAClosed;
                }
                else
                {
                    return ResourcesUI.txt_SLABreached;
                }
            }

            if (slaBreached.HasValue &&
                slaBreached.Value)
            {
                return ResourcesUI.txt_SLACompleted;
            }

            // The at-risk flag is reached only when the breached flag is not a bool.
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
