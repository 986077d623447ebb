using GALVETIX.Time;

namespace GALVETIX.Common.Helpers
{
  public static class DateHelper
  {
    /// <summary>
    /// True once the interval has passed since startDate; a start in the future has not
    /// expired.
    /// </summary>
    public static bool TimeExpired(DateTimeEx startDate, double intervalInMilliseconds)
    {
      DateTimeEx now = DateTimeEx.Now;
      if (startDate > now)
        return false;
      return now >= startDate.AddMilliseconds(intervalInMilliseconds);
    }
  }
}
