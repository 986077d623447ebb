/*
 * Adapts the GALVETIX logger to ILogServiceImp, passing exceptions straight through and mapping
 * each message method to the matching LogSeverity level.
 */
using System;
using System.Collections.Concurrent;
using GALVETIX.Logger;

namespace GALVETIX.Watch.Materials.Infrastructure.Logs
{
	public class LoggerCommonImp : ILogServiceImp
	{
		private readonly GALVETIX.Logger.ILogger m_logger;

		public LoggerCommonImp(GALVETIX.Logger.ILogger logger)
		{
			m_logger = logger;
		}

		public void WriteException(Exception ex)
		{
			// Exceptions go to the logger's exception overload with no severity attached.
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
}
