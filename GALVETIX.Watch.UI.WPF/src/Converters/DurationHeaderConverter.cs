/*
 * Builds a header from a composite format string and a DurationFormat value, as a multi-binding
 * converter used inline in XAML. Convert takes the format from the first bound value and the
 * duration format from the second. It fills the format's {0} slot with a localized name from the
 * language resources, or, when no resource exists, with a literal time pattern from the private
 * Convert overload. Any other input leaves the target unchanged.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Watch.Objects.Config;
    using GALVETIX.Common.WPF;
    using GALVETIX.Watch.UI.WPF.Framework.Language;
    using GALVETIX.Common.WPF.Controls.Converters;

    public class DurationHeaderConverter : MarkupExtension, IMultiValueConverter {
        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            if (values.Length >= 2) {
                string header = values[0] as string;
                if (header != null) {
                    DurationFormat durationFormat;
                    Object itemSourceValue = values[1];
                    if (itemSourceValue is DurationFormat) {
                        durationFormat = (DurationFormat)itemSourceValue;

                        Object item;
                        // Language resource keys are matched in lower case, so a member such as
                        // "Milliseconds1" becomes "enum_durationformat_milliseconds1".
                        String headerName = ("Enum_DurationFormat_" + durationFormat.ToString()).ToLower();
                        if (LanguageResourceLoader.Instance.TryGetValue(headerName, out item)) {
                            return String.Format(header, item);
                        }
                        else {
                            // Fallback when no resource matches: header "Duration ({0})" with
                            // Hours becomes "Duration (hh:mm:ss.sss)".
                            return String.Format(header, Convert(durationFormat));
                        }
                        
                    }
                }
            }

            // Reached when fewer than two values arrive, the first is not a string, or the second
            // is not a DurationFormat; Binding.DoNothing keeps the target's current value.
            return Binding.DoNothing;
        }

        private string Convert(DurationFormat durationFormat) {
            switch (durationFormat) {
                case DurationFormat.Days:
                    return "d.hh:mm:ss.sss";

                case DurationFormat.Hours:
                    return "hh:mm:ss.sss";
                case DurationFormat.Minutes:
                    return "mm:ss.sss";

                case DurationFormat.Seconds:
                    return "ss.sss";
                case DurationFormat.Milliseconds1:
                    return "ss.s";
                case DurationFormat.Milliseconds2:
                    return "ss.ss";


                // None and any member not listed fall back to the same pattern as Seconds.
                case DurationFormat.None:
                default:
                    return "ss.sss";
            }
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returning itself lets XAML use the converter inline as a markup extension without a
        /// resource entry.
        /// </summary>
        public override Object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
}
