/*
 * Forwards log calls to an ILogger. Records and plain messages go out at Debug severity and error
 * text at Error. Exceptions are handed over whole for the logger to format.
 */
using System;
using GALVETIX.Logger;


namespace GALVETIX.Health.Logs
{
    public class LogServiceFile : ILogService
    {
        private readonly ILogger m_logger;

        public LogServiceFile(ILogger logger)
        {
            m_logger = logger;
        }

        public void Log(LogMessage m)
        {
            m_logger.WriteLog(LogSeverity.Debug, m.ToString());
        }

        public void LogMsg(string txt)
        {
            m_logger.WriteLog(LogSeverity.Debug, txt);
        }

        public void LogEx(string txt)
        {
            m_logger.WriteLog(LogSeverity.Error, txt);
        }

        public void LogEx(Exception ex)
        {
            m_logger.WriteLog(ex);
        }
    }
}
