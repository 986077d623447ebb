using System;

namespace GALVETIX.Logger
{
  /// <summary>
  /// A log sink. Messages below LoggingLevel are dropped.
  /// </summary>
  public interface ILogger
  {
    LogSeverity LoggingLevel { get; set; }

    void WriteLog(LogSeverity severity, string message);

    /// <summary>
    /// Writes the exception as an Error.
    /// </summary>
    void WriteLog(Exception ex);
  }
}
