/*
 * A value converter that is also a markup extension, so XAML can use it inline and gets this same
 * object back from ProvideValue; Default lazily creates one shared instance for use from code.
 * Convert takes a sequence of DayOfWeekItem and returns the first item whose DayOfWeek equals the
 * DayOfWeek given as ConverterParameter. It returns null when the parameter or value has another
 * type or no item matches. ConvertBack hands the value back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.WorkHours
{
    public class DayOfWeekItemConverter : MarkupExtension, IValueConverter
    {
        private static DayOfWeekItemConverter s_instance;

        public static DayOfWeekItemConverter Default
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new DayOfWeekItemConverter();
                }
                return s_instance;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter is DayOfWeek day && value is IEnumerable<DayOfWeekItem> items)
            {
                return items.FirstOrDefault(x => x.DayOfWeek == day);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;

        public override object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
