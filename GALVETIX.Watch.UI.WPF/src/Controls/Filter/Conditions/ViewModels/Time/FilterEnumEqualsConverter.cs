/*
 * Multi-value converter that reports whether two bound values are equal when both are
 * RelativeTimePreset or both are FilterIMStatuses. The extension returns itself for inline XAML
 * use.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time
{
	public class FilterEnumEqualsConverter : MarkupExtension, IMultiValueConverter
	{
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other count, any mixed pair and any other types give false; a RelativeTimePreset
            // against a FilterIMStatuses, for example, gives false.
            if (values.Length != 2)
                return false;
		  
            if (values[0] is RelativeTimePreset timePreset1 &&
                values[1] is RelativeTimePreset timePreset2)
                return timePreset1 == timePreset2;

            if (values[0] is FilterIMStatuses iMStatus1 &&
                values[1] is FilterIMStatuses iMStatus2)
                return iMStatus1 == iMStatus2;

            return false;
        }

        /// <summary>
        /// Returns the value as a one-element array, whatever the number of target types.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] {value};
        }
    }
}
