namespace GALVETIX.Watch.Objects.Spec.Base
{
    /// <summary>
    /// The result of processing session. When <see cref="HasErrors"/> is set, <see cref="Error"/> describes the error happened 
    /// </summary>
    /// <remarks>
    /// This class is used internally, to public know only about concrete implementations
    /// </remarks>
    public class MessageProcessResult
    {
        /// <summary>
        /// Defines was errors when message processing or not
        /// </summary>
        public bool HasErrors { get; set; }
        /// <summary>
        /// Error message
        /// </summary>
        public string Error { get; set; }


        /// <summary>
        /// Creates a new instance of the <see cref="MessageProcessResult"/> class with specified error
        /// </summary>
        /// <param name="error">Error describing</param>
        public MessageProcessResult(string error)
        {
            // Any result built with a message counts as an error, even when the message is null.
            Error = error;
            HasErrors = true;
        }


        /// <summary>
        /// Creates a new instance of the <see cref="MessageProcessResult"/> class without errors
        /// </summary>
        public MessageProcessResult()
        {
            HasErrors = false;
            Error = null;
        }
    }
}
