using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils {
    using TimeSpan = System.TimeSpan;
  /// <summary>
  /// Общий класс для временных срезов, генерирующий список интервалов времени для срезов.
  /// </summary>
  public class TimeSeriesBase {
    private readonly DateTimeEx m_begin;
    private readonly DateTimeEx m_end;
    private readonly TimeFrame m_timeframe;
    /// <summary>
    /// Создает объект TimeSeriesBase
    /// </summary>
    /// <param name="begin">Начальная временная точка</param>
    /// <param name="end">Конечная временная точка</param>
    /// <param name="timeframe">Таймфрейм представления, если не указан - используется подходящий таймфрейм для заданных временных точек</param>
    protected TimeSeriesBase(DateTimeEx begin, DateTimeEx end, TimeFrame? timeframe = null) {
      m_begin = begin;
      m_end = end;
      // With no timeframe given, one is derived from the range; either way it must fit the range
      // or construction throws.
      m_timeframe = timeframe ?? TimeFrame.From(begin, end);

      if (!m_timeframe.IsValidFor(m_begin, m_end)) {
        throw new InvalidOperationException("Invalid time timeframe filter for date range");
      }
    }

    public DateTimeEx Begin => m_begin;
    public DateTimeEx End => m_end;
    public TimeFrame Timeframe => m_timeframe;

    public IEnumerable<DateTimeEx> GenerateSpans() {
      // Each step is the span of the current timeframe.
      return GenerateSpans(Begin, End, Timeframe.GetSpan());
    }

    /// <summary>
    /// Создает серию временных меток из исходного диапазона
    /// </summary>
    public static IEnumerable<DateTimeEx> GenerateSpans(
      DateTimeEx begin,
      DateTimeEx end,
      TimeFrame? timeframe = null) {
      // Going through the constructor applies the same timeframe check to the static call.
      TimeSeriesBase timeSeries = new TimeSeriesBase(begin, end, timeframe);
      return timeSeries.GenerateSpans();
    }

    private static IEnumerable<DateTimeEx> GenerateSpans(DateTimeEx from, DateTimeEx to, TimeSpan delta) {
      var span = from;
      var spans = new List<DateTimeEx>();

      // The range is half-open: begin is included and end is excluded, so equal bounds give an
      // empty list. For example 00:00 to 03:00 in steps of 1 hour gives 00:00, 01:00 and 02:00.
      // delta must be positive for the loop to end.
      while (span < to) {
        spans.Add(span);
        span += delta;
      }

      return spans;
    }
  }
}
