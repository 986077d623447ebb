using GALVETIX.Time;
using System;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils {
    using TimeSpan = System.TimeSpan;
  public static class TimeExtensions {

    #region DateTimeEx

    public static DateTimeEx BeginOfDay(this DateTimeEx date) {
      return new DateTimeEx(date.LocalDateTime.Date);
    }

    public static DateTimeEx EndOfDay(this DateTimeEx date) {
      // The end of a day is 23:59:59 local time, not the next midnight; for example 5 Aug 14:30
      // gives 5 Aug 23:59:59.
      return new DateTimeEx(date.LocalDateTime.Date + GenerateDayTimeSpan());
    }
    ///<summary> Точное значение за год до указанной даты, с установленным 00:00 (началом дня)</summary>
    public static DateTimeEx OneYearBefore(this DateTimeEx time) {
      // For example 5 Aug 2010 14:30 gives 5 Aug 2009 00:00.
      return time.BeginOfDay().AddYears(-1);
    }
    ///<summary> Точное значение за год после указанной даты, с установленным 00:00 (началом дня)</summary>
    public static DateTimeEx OneYearSince(this DateTimeEx time) {
      return time.BeginOfDay().AddYears(1);
    }

    public static bool Is00_00_00(DateTimeEx date) {
      return IsBeginOfDay(date);
    }
    /// <summary>
    /// Проверяет, что временная точка соответствует началу дня (00:00)
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static bool IsBeginOfDay(this DateTimeEx date) {
      // The test uses local time of day, so an instant at UTC midnight may not count as a day
      // start.
      return date.LocalDateTime.TimeOfDay.Equals(TimeSpan.Zero);
    }

    public static bool Is23_59_59(DateTimeEx date) {
      return IsEndOfDay(date);
    }
    /// <summary>
    /// Проверяет, что временная точка соответствует концу дня (23:59:59)
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static bool IsEndOfDay(this DateTimeEx date) {
      // Equality is exact, so 23:59:59.5 does not count as the end of a day.
      return date.LocalDateTime.TimeOfDay.Equals(GenerateDayTimeSpan());
    }

    #endregion

    #region TimeSpan

    /// <summary>
    /// Возвращает <see cref="TimeSpan"/>, представляющий продолжительность дня с точностью до секунд (23ч 59м 59с)
    /// </summary>
    public static TimeSpan GenerateDayTimeSpan() {
      return TimeSpan.FromDays(1) - TimeSpan.FromSeconds(1);
    }
    /// <summary>
    /// Возвращает строковое представление продолжительности <see cref="TimeSpan"/>
    /// </summary>
    public static string ToDurationString(this TimeSpan ts) {
      // Under a day the value shows milliseconds; from 24 hours on it gets a day prefix and drops
      // milliseconds, so 1.5 days gives "1.12:00:00".
      if (ts.TotalHours < 24) {
        return $"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds:000}";
      } else {
        return $"{(int) ts.TotalDays}.{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}";
      }
    }

    #endregion

    #region SqlServer datetime bug fix

    /// <summary>
    /// Возвращает датувремя, округленное в меньшую сторону до точности 0.01 секунды,
    /// поддерживаемой SqlServer
    /// </summary>
    public static DateTimeEx FloorToSqlServerPrecision(this DateTimeEx dt) {
      // MinValue and MaxValue are returned unchanged.
      if (dt != DateTimeEx.MinValue && dt != DateTimeEx.MaxValue) {
        // Drops the ticks below one millisecond.
        dt = dt.AddTicks(-(dt.Ticks % TimeSpan.TicksPerMillisecond));
        // Floors the milliseconds to tens, so .537 becomes .530.
        dt = dt.AddMilliseconds(-(dt.UtcDateTime.Millisecond - ((dt.UtcDateTime.Millisecond / 10) * 10)));
      }
      return dt;
    }

    #endregion

  }
}
