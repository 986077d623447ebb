namespace GALVETIX.Time
{
  /// <summary>
  /// Tells how the parts or ticks given to a DateTimeEx are read: as local or as UTC time.
  /// </summary>
  public enum DateTimeExKind
  {
    Local,
    Utc
  }
}
