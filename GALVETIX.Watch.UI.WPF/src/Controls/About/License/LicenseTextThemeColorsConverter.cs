/*
 * Turns a LicenseInfoHolder's formatted text into text whose colour markers carry the current
 * theme's colours. Each marker key in ThemeColors is replaced by the colour code that
 * LicenseViewer.GetColorCode builds from the matching theme brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.License;

namespace GALVETIX.Watch.UI.WPF.Controls.About.License
{
    public class LicenseTextThemeColorsConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Maps a marker string to a theme resource name, plus the colour to use when that resource
        /// does not yield a SolidColorBrush.
        /// </summary>
        private static Dictionary<string, (string themeColorName, Color defaultColor)> ThemeColors =
            new Dictionary<string, (string themeColorName, Color defaultColor)>()
            {
                { LicenseViewer.ThemeColorRed, ("TEXT_BOX_Foreground_negative", Colors.Red) },
                { LicenseViewer.ThemeColorGreen, ("TEXT_BOX_Foreground_positive", Colors.Green) },
            };

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is LicenseInfoHolder infoHolder)
            {
                string formattedInfoCopy = infoHolder.FormattedText;

                // Null, empty or whitespace-only text becomes an empty string.
                if (string.IsNullOrWhiteSpace(formattedInfoCopy))
                {
                    return string.Empty;
                }

                // The theme is read on every conversion, so the colours reflect whichever theme is
                // current at that moment.
                Theme currentTheme = GlobalThemeHelper.Instance.CurrentTheme;

                foreach (KeyValuePair<string, (string themeColorName, Color defaultColor)> pair in ThemeColors)
                {
                    currentTheme.TryGetResource(pair.Value.themeColorName, out object color);
                    Color newColor = (color as SolidColorBrush)?.Color ?? pair.Value.defaultColor;

                    formattedInfoCopy = formattedInfoCopy.Replace(pair.Key,
                        LicenseViewer.GetColorCode(newColor.R, newColor.G, newColor.B));
                }

                return formattedInfoCopy;
            }

            // Any first value other than a LicenseInfoHolder passes through unchanged.
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
