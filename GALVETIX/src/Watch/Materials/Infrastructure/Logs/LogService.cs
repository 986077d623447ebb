/*
 * Implements ILogService by forwarding each call unchanged to an ILogServiceImp backend; From
 * builds an instance around a GALVETIX logger by wrapping it in LoggerCommonImp.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Logs
{
    public class LogService : ILogService
    {
        private readonly ILogServiceImp m_imp;

        public LogService(ILogServiceImp imp)
        {
            // Rejecting null here lets every Log method call the backend without checking it.
            if (imp == null)
                throw new ArgumentNullException("imp");

            m_imp = imp;
        }

        public static ILogService From(GALVETIX.Logger.ILogger logger)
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
