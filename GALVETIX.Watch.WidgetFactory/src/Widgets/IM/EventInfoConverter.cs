using System;
using System.Globalization;

namespace GALVETIX.Watch.WidgetFactory.Widgets.IM
{
    public partial class EventInfoConverter
    {
        /// <summary>
        /// Nothing binds through this converter and no event-info type exists to format, so a value
        /// passes through as it is, as the other IM converters do with values they do not know.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
