using GALVETIX.Time;

namespace GALVETIX.Common.Helpers
{
  public static class DateTimeHelper
  {
    /// <summary>
    /// Cuts the local time back to a whole multiple of the given period in ticks, e.g.
    /// TimeSpan.TicksPerHour gives the start of the hour.
    /// </summary>
    public static DateTimeEx Truncate(DateTimeEx date, long ticks)
    {
      var local = date.LocalDateTime;
      return new DateTimeEx(local.AddTicks(-(local.Ticks % ticks)));
    }
  }
}
