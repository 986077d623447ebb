/*
 * Turns a bound StatusEvent into the text its GetTextForParams method builds; any other value,
 * null included, passes through unchanged. ConvertBack takes the first element of an object
 * sequence, the same way ObjectToEnumerableConverter does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class StatusEventToParamsConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is StatusEvent status)
                {
                    return status.GetTextForParams();
                }    
            }

            // Returning the input means a non-StatusEvent value reaches the target as itself
            // rather than being blanked.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a sequence of reference-type objects gives null, and so does an
            // empty sequence.
            var l = value as IEnumerable<Object>;
            if(!(value is IEnumerable<Object>))
                return null;
            else
                return l.FirstOrDefault();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
