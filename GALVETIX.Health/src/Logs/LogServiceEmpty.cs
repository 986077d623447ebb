/*
 * Implements every logging call as a no-op, so records, text and exceptions passed to it are
 * discarded.
 */
using System;

namespace GALVETIX.Health.Logs
{
    public class LogServiceEmpty : ILogService
    {
        public void Log(LogMessage m)
        {
        }
        public void LogMsg(string txt)
        {
        }
        public void LogEx(string txt)
        {
        }
        public void LogEx(Exception ex)
        {
        }
    }
}
