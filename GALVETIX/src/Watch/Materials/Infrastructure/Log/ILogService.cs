/*
 * LogService forwards each Log call to the matching Write call on an ILogServiceImp, and
 * LoggerCommonImp maps those calls onto ILogger.WriteLog with a LogSeverity. From builds this
 * chain for a given ILogger. Callers depend only on ILogService, so the backend can be changed by
 * passing another ILogServiceImp.
 */
using GALVETIX.Logger;
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Log
{
  public interface ILogService
  {
    void LogException(Exception ex);
    void LogDebug(string message);
    void LogInformation(string message);
    void LogWarning(string message);
    void LogError(string message);
  }

  public interface ILogServiceImp
  {
    void WriteException(Exception ex);
    void WriteDebug(string message);
    void WriteInformation(string message);
    void WriteWarning(string message);
    void WriteError(string message);
  }

  /// <summary>
  /// Exceptions are passed to WriteLog unchanged, and each message is sent with the severity its
  /// method names.
  /// </summary>
  public class LoggerCommonImp : ILogServiceImp
  {
    private readonly ILogger m_logger;

    public LoggerCommonImp(ILogger logger)
    {
      m_logger = logger;
    }

    public void WriteException(Exception ex)
    {
      m_logger.WriteLog(ex);
    }

    public void WriteDebug(string message)
    {
      m_logger.WriteLog(LogSeverity.Debug, message);
    }

    public void WriteInformation(string message)
    {
      m_logger.WriteLog(LogSeverity.Information, message);
    }

    public void WriteWarning(string message)
    {
      m_logger.WriteLog(LogSeverity.Warning, message);
    }

    public void WriteError(string message)
    {
      m_logger.WriteLog(LogSeverity.Error, message);
    }
  }

  public class LogService : ILogService
  {
    private readonly ILogServiceImp m_imp;

    public LogService(ILogServiceImp imp)
    {
      // A null backend is rejected here rather than failing on the first log call.
      if(imp == null)
        throw new ArgumentNullException(nameof(imp));

      m_imp = imp;
    }

    /// <summary>
    /// Convenience factory; the returned service writes straight through to the given logger.
    /// </summary>
    public static ILogService From(ILogger logger)
    {
      return new LogService(new LoggerCommonImp(logger));
    }

    public void LogException(Exception ex)
    {
      m_imp.WriteException(ex);
    }

    public void LogDebug(string message)
    {
      m_imp.WriteDebug(message);
    }

    public void LogInformation(string message)
    {
      m_imp.WriteInformation(message);
    }

    public void LogWarning(string message)
    {
      m_imp.WriteWarning(message);
    }

    public void LogError(string message)
    {
      m_imp.WriteError(message);
    }
  }
}
