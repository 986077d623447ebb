/*
 * Declares logging calls for exceptions and for debug, information, warning and error messages.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Logs
{
    public interface ILogService
    {
        void LogException(Exception ex);
        void LogDebug(string message);
        void LogInformation(string message);
        void LogWarning(string message);
        void LogError(string message);
    }
}
