using System;
using System.Globalization;

namespace GALVETIX.Common.Helpers
{
  /// <summary>
  /// Turns loosely typed values (texts, boxed numbers) into numbers, with a fallback.
  /// </summary>
  public static class ConvertHelper
  {
    /// <summary>
    /// True for null and DBNull.
    /// </summary>
    public static bool IsNull(object value)
    {
      return value == null || value is DBNull;
    }

    /// <summary>
    /// The value as an int; defaultValue when it is null or no whole number. Text is read in
    /// the invariant culture.
    /// </summary>
    public static int ConvertToInt(object value, int defaultValue)
    {
      if (IsNull(value))
        return defaultValue;
      if (value is IConvertible && !(value is string))
      {
        try
        {
          return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
          return defaultValue;
        }
      }
      int result;
      return int.TryParse(value.ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
    }

    /// <summary>
    /// The value as a double; defaultValue when it is null or no number. Text is read in the
    /// invariant culture.
    /// </summary>
    public static double ConvertToDouble(object value, double defaultValue)
    {
      if (IsNull(value))
        return defaultValue;
      if (value is IConvertible && !(value is string))
      {
        try
        {
          return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
          return defaultValue;
        }
      }
      double result;
      return double.TryParse(value.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
    }
  }
}
