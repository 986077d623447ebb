/*
 * Defines an immutable log record, with a type, header, body, raw data, timestamp and optional
 * endpoint, plus the event-args wrapper that hands one record to handlers. The static helpers
 * build timestamped text lines. GetExVerbose turns an exception and its inner chain into a
 * stack-trace block. It can reshape that block with a caller-supplied formatter, and for some
 * error types it appends process information.
 */
using GALVETIX.Logger;
using GALVETIX.Time;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Net;


namespace GALVETIX.Health.Logs
{
    /// <summary>
    /// Event payload that carries a single LogMessage to subscribers; the message is fixed at
    /// construction.
    /// </summary>
    public class LogMessageEventArgs : EventArgs
    {
        public LogMessage Message { get; }

        public LogMessageEventArgs(LogMessage message)
        {
            this.Message = message;
        }
    }

    public class LogMessage
    {
        public enum MessageType { Unset = 0, Income = 1, Outcome = 2, Message = 3, Exception = 4 };

        public DateTimeEx Ts { get; }

        public MessageType Type { get; }

        public IPAddress Address { get; }

        /// <summary>
        /// Zero when no endpoint was given, so 0 here means no port rather than a real port.
        /// </summary>
        public int Port { get; }

        public string Header { get; }

        public string Body { get; }

        public string RawData { get; }

        public LogMessage(MessageType type, string header, DateTimeEx time, string body, string rawData, IPAddress addr, int port)
        {

            this.Type = type;
            this.Header = header;
            this.Body = body;
            this.Address = addr;
            this.Port = port;
            this.Ts = time;
            this.RawData = rawData;
        }

        public LogMessage(MessageType type, string header, DateTimeEx time, string body = "", string rawdata = "", IPEndPoint ep = null) : this(type, header, time, body, rawdata, GetAddr(ep), GetPort(ep))
        {
        }

        static IPAddress GetAddr(IPEndPoint ep)
        {
            if (ep != null)
                return ep.Address;
            else
                return null;
        }

        static int GetPort(IPEndPoint ep)
        {
            if (ep != null)
                return ep.Port;
            else
                return 0;
        }

        /// <summary>
        /// An AggregateException with an inner exception is first replaced by that inner one. The
        /// block then lists the message, the file name for FileNotFoundException, the stack trace,
        /// each nested inner exception in order, and an End marker. A formatter, if given, replaces
        /// the builder before process information is appended, so that information never passes
        /// through it.
        /// </summary>
        public static string GetExVerbose(Exception ex, FormatOutput formatOutput = null)
        {

            if (ex is AggregateException)
            {
                if (ex.InnerException != null)
                    ex = ex.InnerException;
                else if ((ex as AggregateException).InnerExceptions.Count == 1)
                    ex = (ex as AggregateException).InnerExceptions[0];
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine();
            stringBuilder.AppendLine("------------ StackTrace ------------ ");
            stringBuilder.AppendLine(ex.Message);
            if (ex is FileNotFoundException)
                stringBuilder.AppendLine((ex as FileNotFoundException).FileName);
            stringBuilder.AppendLine(ex.StackTrace);

            Exception innerException = ex.InnerException;

            while (innerException != null)
            {
                stringBuilder.AppendLine("------------ Inner Exception ------------ ");
                stringBuilder.AppendLine(innerException.Message);
                stringBuilder.AppendLine(innerException.StackTrace);
                innerException = innerException.InnerException;
            }

            stringBuilder.AppendLine("------------ End ------------ ");
            if (formatOutput != null)
                stringBuilder = formatOutput.Invoke(stringBuilder);
            string extraInfo = GetExtraInfo(ex);
            if (extraInfo != string.Empty)
                stringBuilder.AppendLine(extraInfo);
            // The text has the form "<ISO 8601 time> Error: <details>" and ends with a newline.
            return DateTimeEx.Now.ToString("o") + " " + LogSeverity.Error.ToString() + ": " + stringBuilder.ToString() + Environment.NewLine;
        }

        public static string GetMessageWithDate(LogSeverity severity, string message)
        {
            return DateTimeEx.Now.ToString("o") + " " + severity.ToString() + ": " + message + Environment.NewLine;
        }

        /// <summary>Gets the process information.</summary>
        /// <param name="ex">The ex.</param>
        /// <returns>System.String.</returns>
        private static string GetExtraInfo(Exception ex)
        {
            string ret;

            // Only out-of-memory and Win32 errors, subclasses included, collect process
            // information. Any failure while collecting it is swallowed and yields an empty
            // string, so the error text is still produced.
            if (ex is OutOfMemoryException || ex is Win32Exception)
            {
                try
                {
                    ret = ProcessHelper.GetInfo();
                }
                catch
                {
                    ret = string.Empty;

                }
            }
            else
            {
                return string.Empty;
            }
            return ret;
        }


        /// <summary>
        /// With no endpoint the EP line reads "EP::0", because a null Address prints as nothing and
        /// Port is 0.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.AppendLine("Time: " + Ts.ToString());
            b.AppendLine("Type: " + Type.ToString());
            b.AppendLine($"EP:{Address}:{Port}");
            b.AppendLine("Header: " + Header);
            b.AppendLine("Body: " + Body);
            b.AppendLine("RawData: " + RawData);
            return b.ToString();
        }

    }
}
