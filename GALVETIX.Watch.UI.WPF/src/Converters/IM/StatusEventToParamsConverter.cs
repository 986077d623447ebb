/*
 * Turns a StatusEvent into the text that its GetTextForParams method produces, and lets any other
 * value through unchanged. ConvertBack does not mirror Convert: it takes the first item of an
 * object sequence, or returns null.
 */
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters.IM
{
    /// <summary>
    /// Конвертер для заполнения информации о событии, которое вызвало состояние инцидента в параметры
    /// </summary>
    public class StatusEventToParamsConverter : MarkupExtension, IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (value is StatusEvent statusEvent)
                {
                    return statusEvent.GetTextForParams();
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A string does not match this pattern, because its items are chars, which are value
            // types, so a plain text value yields null; an empty sequence also yields null through
            // FirstOrDefault.
            if (value is IEnumerable<object> objects)
            {
                return objects.FirstOrDefault();
            }

            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
