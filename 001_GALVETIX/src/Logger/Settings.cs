namespace GALVETIX.Logger
{
  /// <summary>
  /// The process-wide logger; the application sets it at start. Until then messages are dropped.
  /// </summary>
  public static class Settings
  {
    public static ILogger Logger { get; set; } = new LoggerEmpty();
  }
}
