using System;
using System.ComponentModel;
using System.Globalization;

namespace GALVETIX.Time
{
  /// <summary>
  /// Converts DateTimeEx to and from the text of SerializeXml, so that text formats (JSON,
  /// property grids) carry it as one value.
  /// </summary>
  public class DateTimeExConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      // A null value is not a string, so it goes to the base converter, which throws
      // NotSupportedException. The culture argument is not used.
      if (value is string text)
      {
        DateTimeEx result;
        // Text that TryParse rejects throws FormatException naming that text, instead of returning
        // null or a default date.
        if (!DateTimeEx.TryParse(text, out result))
          throw new FormatException("Not a date: " + text);
        return result;
      }
      return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      // The text made here must be accepted by DateTimeEx.TryParse in ConvertFrom, otherwise a
      // round trip through text throws.
      if (destinationType == typeof(string) && value is DateTimeEx date)
        return date.SerializeXml();
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
