/*
 * Picks a readable foreground brush for a label drawn on a pie slice or legend colour. A bound
 * Color is first looked up in a table built from the current theme, which pairs each known slice
 * colour with a white or black tip foreground brush. Colours not in the table fall back to a
 * brightness test that chooses white or a dark gray. Any value that is not a Color passes through
 * unchanged. Because ProvideValue returns the converter itself, XAML can create it inline as a
 * markup extension instead of declaring it as a resource.
 */
using GALVETIX.Common.WPF.Framework;
using GALVETIX.Common.WPF.Framework.Theming;
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class PieColorToLabelForegroundColorConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Color)
            {
                var color = (Color)value;

                // The table is rebuilt from the current theme on every conversion, so a theme
                // switch takes effect on the next binding update and there is no cache to clear.
                if (GetCorrespondingColors().TryGetValue(color, out var result))
                {
                    return result;
                }

                var system = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);

                // GetBrightness gives the HSL lightness, (max + min) / 2 of the RGB channels, on a
                // 0 to 1 scale and ignores alpha. For example, pure red (255, 0, 0) gives 0.5 and
                // gets white text, while a light gray (200, 200, 200) gives about 0.78 and gets
                // the dark gray brush.
                if(system.GetBrightness() < 0.6)
                {
                    return new SolidColorBrush(Colors.White);
                }

                return new SolidColorBrush(Color.FromArgb(255, 40, 40, 40));
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Every listed theme key must resolve to a SolidColorBrush, or the cast throws. The slice
        /// colours must also be distinct from one another, because Dictionary.Add throws on a
        /// duplicate key.
        /// </summary>
        private Dictionary<Color, SolidColorBrush> GetCorrespondingColors()
        {
            var result = new Dictionary<Color, SolidColorBrush>();
            var theme = GlobalThemeHelper.Instance.CurrentTheme;

            result.Add(((SolidColorBrush)theme["ANALYTICS_Pie_excellent"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["ANALYTICS_Pie_normal"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_black"]);
            result.Add(((SolidColorBrush)theme["ANALYTICS_Pie_satisfacory"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_black"]);
            result.Add(((SolidColorBrush)theme["ANALYTICS_Pie_poor"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_black"]);
            result.Add(((SolidColorBrush)theme["ANALYTICS_Pie_bad"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);

            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_Registration"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_Voice"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_TextMessage"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_black"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_System"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_Telemetry"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_UserData"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_OptionBoard"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);
            result.Add(((SolidColorBrush)theme["PULSE_GRAPH_Legend_Rcm"]).Color,
                (SolidColorBrush)theme["ANALYTICS_Pie_Tip_Foreground_white"]);

            return result;
        }
    }
}
