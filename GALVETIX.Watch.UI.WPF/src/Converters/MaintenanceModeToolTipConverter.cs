/*
 * Formats the maintenance-mode tooltip from a DateTimeEx time, falling back to a not-available
 * text when no usable time is bound.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {

    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF;
    using GALVETIX.Common.WPF.Controls.Converters;
    using GALVETIX.Time;
    using GALVETIX.Watch.UI.WPF.Properties;

    public class MaintenanceModeToolTipConverter : MarkupExtension, IValueConverter {
        public override Object ProvideValue(IServiceProvider serviceProvider) { return this; }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture) {
            if (value is DateTimeEx) {
                DateTimeEx time = (DateTimeEx)value;
                // The minimum and maximum values mark an unset time and return the bare
                // not-available text, not the formatted tooltip.
                if (time == DateTimeEx.MinValue || time == DateTimeEx.MaxValue) {
                    return Resources.NA;
                }

                return String.Format(Resources.txt_MaintenanceMode_ToolTip, time.ToString("G"));
            }

            // Any non-DateTimeEx value, including null, still shows the tooltip, with the
            // not-available text in place of the time.
            return String.Format(Resources.txt_MaintenanceMode_ToolTip, Resources.NA);
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture) { throw new NotImplementedException(); }
    }
}
