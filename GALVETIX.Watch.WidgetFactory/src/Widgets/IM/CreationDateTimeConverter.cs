/*
 * Formats a DateTimeEx as the current culture's short date, a space, and its short time with
 * milliseconds added to the seconds. Any other value is returned unchanged.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Time;

namespace GALVETIX.Watch.WidgetFactory.Widgets.IM
{
  public class CreationDateTimeConverter : MarkupExtension, IValueConverter
  {
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return this;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Check if we are using convertter wrong way
      if (!(value is DateTimeEx))
      {
        return value;
      }

      DateTimeEx dtx = (DateTimeEx)value;

      string timePattern = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
      // The alternation tries "ss" before "s", so "HH:mm:ss" becomes "HH:mm:ss.fff". A pattern
      // such as "h:mm tt" has no seconds and stays as it is, so no milliseconds appear.
      timePattern = Regex.Replace(timePattern, "(ss|s)", "$1.fff");

      return dtx.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " +
          dtx.ToString(timePattern);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
