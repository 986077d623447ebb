using GALVETIX.Time;

namespace GALVETIX.Watch.Materials
{
  /// <summary>
  /// One edge of a pulse: its direction and the moment it happens.
  /// </summary>
  public class Front
  {
    public Front(Slope slope, DateTimeEx time)
    {
      Slope = slope;
      Time = time;
    }

    public Slope Slope { get; }

    public DateTimeEx Time { get; }
  }
}
