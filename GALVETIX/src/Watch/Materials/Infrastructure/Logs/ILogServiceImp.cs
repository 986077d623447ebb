/*
 * Declares write operations for exceptions and for debug, information, warning and error messages.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Logs
{
    public interface ILogServiceImp
    {
        void WriteException(Exception ex);
        void WriteDebug(string message);
        void WriteInformation(string message);
        void WriteWarning(string message);
        void WriteError(string message);
    }
}
