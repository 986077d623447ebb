/*
 * Collects log records in an observable list and raises OnLog for each one. Every entry point ends
 * in Log, which posts the record to the given SynchronizationContext. As a result the list changes
 * and handlers run on that context's thread, only once the posted callback runs.
 */
using System;
using System.Threading;
using System.Collections.ObjectModel;

namespace GALVETIX.Health.Logs
{
    public class LogServiceObservable : ILogService
    {
        readonly SynchronizationContext m_uiContext;

        public ObservableCollection<LogMessage> Items { get; } = new ObservableCollection<LogMessage>();

        public event EventHandler<LogMessageEventArgs> OnLog;

        public LogServiceObservable(SynchronizationContext uiContext)
        {
            m_uiContext = uiContext;
        }

        public void Log(LogMessage m)
        {
            // Post returns at once and UpdateUi adds the record later, so Items may not yet
            // contain it when Log returns.
            m_uiContext.Post(UpdateUi, m);
        }

        void UpdateUi(object obj)
        {
            LogMessage m = (LogMessage)obj;
            Items.Add(m);
            InvokeOnLog(m);
        }

        public void LogMsg(string txt)
        {
            Log(new LogMessage(LogMessage.MessageType.Message, txt, GALVETIX.Time.DateTimeEx.Now));
        }

        public void LogEx(string txt)
        {
            Log(new LogMessage(LogMessage.MessageType.Exception, txt, GALVETIX.Time.DateTimeEx.Now));
        }

        public void LogEx(Exception ex)
        {
            // An aggregate is replaced by its base exception through recursion. When
            // GetBaseException returns the aggregate itself, it is formatted as is, with the
            // verbose text placed in the header.
            if (ex is AggregateException)
            {
                Exception baseEx = (ex as AggregateException).GetBaseException();
                if (baseEx != ex)
                {
                    LogEx(baseEx);
                    return;
                }
            }

            Log(new LogMessage(LogMessage.MessageType.Exception, LogMessage.GetExVerbose(ex), GALVETIX.Time.DateTimeEx.Now));
        }
        
        void InvokeOnLog(LogMessage m)
        {
            OnLog?.Invoke(this, new LogMessageEventArgs(m));
        }

    }
}
