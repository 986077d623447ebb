namespace GALVETIX.Time
{
  /// <summary>
  /// Date texts of a DateTimeEx beside the ones it has itself.
  /// </summary>
  public static class DateTimeExTextExtensions
  {
    /// <summary>
    /// The local date in the long date pattern of the current culture.
    /// </summary>
    public static string ToLongDateString(this DateTimeEx value)
    {
      return value.LocalDateTime.ToLongDateString();
    }
  }
}
