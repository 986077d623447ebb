using GALVETIX.Logger;

namespace GALVETIX.Watch.Objects.Spec.Base
{
    /// <summary>
    /// Specification message processor base class, need for using differenece message processors
    /// </summary>
    public abstract class MessageProcessorBase : IMessageProcessor
    {
        /// <summary>
        /// Chooses a write lock or a read lock on the specification for the whole processing call.
        /// </summary>
        private readonly bool m_needWrite;
        #region Protected

        /// <summary>
        /// Processes  <see cref="Specification"/> by <see cref="IMessageRouter"/> and <see cref="WidConverter"/> and 
        /// returns <see cref="MessageProcessResult"/>
        /// </summary>
        protected abstract MessageProcessResult OnProcess(IMessageRouter r, WidConverter c);

        /// <summary>
        /// Creates a new instance of the <see cref="MessageProcessorBase"/> object
        /// </summary>
        protected MessageProcessorBase(bool needWrite)
        {
            m_needWrite = needWrite;
        }

        #endregion


        #region Private

        private void Begin(Specification s)
        {
            if(m_needWrite)
                s.BeginWrite();
            else
                s.BeginRead();
        }

        private void End(Specification s)
        {
            if (m_needWrite)
                s.EndWrite();
            else
                s.EndRead();
        }
        #endregion

        #region Implementation of IMessageProcessor

        /// <summary>
        /// Processes <see cref="Specification"/> by difference message router <see cref="IMessageRouter"/> and returns <see cref="MessageProcessResult"/>
        /// </summary>
        /// <remarks>
        /// this method is used internally, to public know only about concrete implementations 
        /// </remarks>
        public MessageProcessResult Process(Specification s)
        {
            Begin(s);
            MessageProcessResult result;
            try
            {
                // The lock is released in finally even when OnProcess throws; in that case nothing
                // is logged and the exception propagates.
                result = OnProcess(s, s.Convert);
            }
            finally
            {
                End(s);
            }
            // Errors are logged only after the lock is released.
            if (result.HasErrors)
                s.WriteLog(LogSeverity.Error, result.Error);

            return result;
        }

        #endregion


        #region Static

        /// <summary>
        /// Prepares a complex result to be returned
        /// </summary>
        public static void ProcessResult(MessageProcessResult worst, MessageProcessResult current)
        {
            // Keeps the first error: once worst has an error, later errors do not replace it.
            if ((!worst.HasErrors) && (current.HasErrors))
            {
                worst.HasErrors = true;
                worst.Error = current.Error;
            }
        }

        #endregion
    }
}
