/*
 * Each kept message is stamped with local time to the millisecond and its severity name, then
 * handed to the subclass's Write; an exception is logged as Error.
 */
using System;

namespace GALVETIX.Logger
{
  /// <summary>
  /// Filters by LoggingLevel and formats the line; the sinks write it.
  /// </summary>
  public abstract class LoggerBase : ILogger
  {
    public LogSeverity LoggingLevel { get; set; } = LogSeverity.Debug;

    public void WriteLog(LogSeverity severity, string message)
    {
      // None is the highest value, so without this check a message logged as None would still
      // pass.
      if (LoggingLevel == LogSeverity.None || severity < LoggingLevel)
        return;
      Write(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, severity, message));
    }

    public void WriteLog(Exception ex)
    {
      if (ex == null)
        return;
      WriteLog(LogSeverity.Error, ex.ToString());
    }

    protected abstract void Write(string line);
  }
}
