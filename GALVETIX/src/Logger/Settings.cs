namespace GALVETIX.Logger
{
  /// <summary>
  /// The process-wide logger; the application sets it at start. Until then messages are dropped.
  /// </summary>
  public static class Settings
  {
    public static ILogger Logger { get; set; } = new LoggerEmpty();

    /// <summary>
    /// The text a log record holds for the exception (as WriteLog(Exception) writes it), after the
    /// message when one is given.
    /// </summary>
    public static string GetLogRecord(System.Exception ex, string message)
    {
      if (ex == null)
        return message ?? string.Empty;
      return string.IsNullOrEmpty(message) ? ex.ToString() : message + System.Environment.NewLine + ex.ToString();
    }
  }
}
