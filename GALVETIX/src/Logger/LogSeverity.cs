namespace GALVETIX.Logger
{
  /// <summary>
  /// Severity of a log message, lowest first. A logger writes the messages at or above its
  /// LoggingLevel; None as the level writes nothing.
  /// </summary>
  public enum LogSeverity
  {
    Debug = 0,
    Information = 1,
    Info = Information,
    Informational = Information,
    Warning = 2,
    Error = 3,
    Fatal = 4,
    None = 5
  }
}
