using System;

namespace GALVETIX.Health.Logs
{
    /// <summary>
    /// Sink for the health service's log messages.
    /// </summary>
    public interface ILogService
    {
        void Log(LogMessage m);
        void LogMsg(string txt);
        void LogEx(string txt);
        void LogEx(Exception ex);
    }
}
