using System;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils {
  /// <summary>
  /// Аргументы, для события, связанного с выбором периода дня
  /// </summary>
  public class PeriodEventArgs : EventArgs {
    /// <summary>
    /// Выбранный период времени
    /// </summary>
    public Period Period { get; }

    /// <summary>
    /// Категория, к которой относится выбранное значение
    /// </summary>
    public TimeFrame Timeframe { get; }

    public PeriodEventArgs(Period period) {
      Period = period;
      // The category is derived from the period bounds, so period must not be null.
      Timeframe = TimeFrame.From(period.Begin, period.End);
    }

    /// <summary>
    /// The timeframe given here is not checked against the period.
    /// </summary>
    public PeriodEventArgs(Period period, TimeFrame timeframe) {
      Period = period;
      Timeframe = timeframe;
    }
  }
}
