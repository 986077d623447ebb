/*
 * TimeFrameWatcher follows a t1–t2 interval and reports the largest TimeFrame that still fits at
 * least the desired number of buckets into it. FrameBest is fixed at construction. Moving t2
 * recomputes FrameNext and raises FrameNextChanged when the result differs from the last one
 * reported; moving t1 does neither.
 */
using GALVETIX.Time;
using System;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time
{
  public class TimeFrameWatcher
  {
    private DateTimeEx m_t1;
    private DateTimeEx m_t2;
    private readonly int m_desiredFrames;
    private readonly TimeFrame m_frameBest;
    /// <summary>
    /// Last FrameNext reported by MoveT2. It stays null until the first call, so that first call
    /// always raises the event.
    /// </summary>
    private TimeFrame? m_lastNextFrame;

    public event EventHandler FrameNextChanged;

    private void OnFrameNextChanged()
    {
      FrameNextChanged?.Invoke(this, EventArgs.Empty);
    }

    public TimeFrameWatcher(DateTimeEx t1, DateTimeEx t2, int desiredFrames)
    {
      m_t1 = t1;
      m_t2 = t2;
      m_desiredFrames = desiredFrames;
      // m_frameBest is still default here, so if no frame passes IsValid the stored best frame is
      // the default TimeFrame.
      m_frameBest = FrameNext;
    }

    public TimeFrame FrameBest
    {
      get { return m_frameBest; }
    }

    public int DesiredFrames
    {
      get { return m_desiredFrames; }
    }

    /// <summary>
    /// Walks the frames from Week down to Minute and returns the first that IsValid accepts. For a
    /// two-hour interval with 100 desired frames, Minutes5 gives 24 and Minute gives 120, so the
    /// result is Minute.
    /// </summary>
    public TimeFrame FrameNext
    {
      get
      {
        var result = m_frameBest;

        foreach (var f in TimeFrame.EnumValues(true))
        {
          if (IsValid(f))
          {
            result = f;
            break;
          }
        }

        return result;
      }
    }

    public void MoveT1(DateTimeEx t1)
    {
      m_t1 = t1;
    }

    public void MoveT2(DateTimeEx t2)
    {
      m_t2 = t2;
      if (!m_lastNextFrame.HasValue || !m_lastNextFrame.Value.Equals(FrameNext))
      {
        m_lastNextFrame = FrameNext;
        OnFrameNextChanged();
      }
    }

    private bool IsValid(TimeFrame f)
    {
      var spanTicks = f.GetSpan().Ticks;
      var ratio = (double)Math.Abs(m_t1.Ticks - m_t2.Ticks) / spanTicks;
      return ratio >= m_desiredFrames;
    }
  }
}
