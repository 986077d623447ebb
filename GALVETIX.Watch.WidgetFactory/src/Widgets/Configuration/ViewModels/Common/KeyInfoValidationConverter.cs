/*
 * A XAML multi-value converter that produces a validation message for a key entry. It returns the
 * "name empty" text first, then the "value empty" text, and returns an empty string when both
 * inputs are filled.
 */
using GALVETIX.Watch.WidgetFactory.Properties;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common
{
    public class KeyInfoValidationConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returns itself so the converter can be written inline in XAML without declaring a
        /// resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }


        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than two bound values, Binding.DoNothing leaves the target unchanged.
            if (values.Length < 2)
                return Binding.DoNothing;

            // The name is checked before the value, so only one message shows at a time. A string
            // of only spaces counts as empty.
            if (values[0] == null || String.IsNullOrWhiteSpace(values[0]?.ToString()))
                return Resources.Cfg_Privacy_KeyNameEmpty;

            if (values[1] == null || String.IsNullOrWhiteSpace(values[1]?.ToString()))
                return Resources.Cfg_Privacy_KeyValueEmpty;

            return string.Empty;
        }

        /// <summary>
        /// The conversion runs one way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
