/*
 * Picks a theme resource for a NotifyClass value, with a "selected" or "hover" parameter choosing
 * the pressed or hover variant of each legend colour. The multi-value form forwards its first
 * value to the single-value Convert. Resources are read from
 * GlobalThemeHelper.Instance.CurrentTheme on every conversion, so each result reflects whichever
 * theme is current at that moment.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    /// <summary>
    /// Converter class for Protocol class to protocol color.
    /// </summary>
    public class ProtocolToColorConverter : 
        MarkupExtension,
        IValueConverter, 
        IMultiValueConverter
    {
        /// <summary>
        /// One shared instance for code or bindings that reference the converter statically;
        /// ProvideValue still returns whichever instance XAML creates.
        /// </summary>
        static ProtocolToColorConverter _Instance = new ProtocolToColorConverter();
        public static ProtocolToColorConverter Instance => _Instance;

        #region Interface IValueConverter

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            NotifyClass notifyClass;

            // Inputs that are not a NotifyClass return Binding.DoNothing, so the target keeps its
            // current value instead of being cleared.
            if (value is NotifyClass)
                notifyClass = (NotifyClass)value;
            else
                return Binding.DoNothing;

            // Each case builds its key from a fixed per-class prefix plus an optional suffix. For
            // example, Telemetry with parameter "HOVER" gives
            // "PULSE_GRAPH_Legend_Telemetry_hover", and with no parameter it gives
            // "PULSE_GRAPH_Legend_Telemetry". Adding a NotifyClass member needs a new case and
            // matching theme keys.
            switch (notifyClass)
            {
                case NotifyClass.Registration:
                    // The selected check comes before hover, but a single parameter string can
                    // match only one of them.
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Registration_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Registration_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Registration"];
                case NotifyClass.Telemetry:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Telemetry_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Telemetry_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Telemetry"];
                case NotifyClass.TextMessages:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_TextMessage_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_TextMessage_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_TextMessage"];
                case NotifyClass.Location:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Location_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Location_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Location"];
                case NotifyClass.System:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_System_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_System_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_System"];
                case NotifyClass.Voice:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Voice_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Voice_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Voice"];
                case NotifyClass.RCM:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Rcm_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Rcm_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Rcm"];
                case NotifyClass.OptionBoard:
                    if (IsSelected(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_OptionBoard_pressed"];

                    if (IsHover(parameter))
                        return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_OptionBoard_hover"];

                    return GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_OptionBoard"];
            }

            // NotifyClass values without a case above, such as any member added later, leave the
            // target unchanged.
            return Binding.DoNothing;
        }

        private static bool IsSelected(object parameter)
        {
            // The call runs on the literal, so a null parameter compares "selected" with null and
            // gives false without throwing; the match ignores case.
            return
                "selected".
                    Equals(
                        parameter?.ToString(),
                        StringComparison.InvariantCultureIgnoreCase);
        }

        private static bool IsHover(object parameter)
        {
            // Uses the same null-tolerant, case-insensitive comparison as IsSelected, here against
            // "hover".
            return
                "hover".
                    Equals(
                        parameter?.ToString(),
                        StringComparison.InvariantCultureIgnoreCase);
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Interface IMultiValueConverter

        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // At least two bound values are required, though only values[0] drives the colour. A
            // second binding can therefore make the MultiBinding re-evaluate when it changes, for
            // example a selection or hover flag, while the parameter still chooses the variant.
            if (values.Length < 2)
                return Binding.DoNothing;

            return Convert(values[0], targetType, parameter, culture);
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Interface MarkupExtension
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        #endregion
    }
}
