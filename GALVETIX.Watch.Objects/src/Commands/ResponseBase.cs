/*
 * Base for responses: Serialize and Deserialize fix a header of result code (as UInt32) and error
 * text, then hand the rest of the stream to the subclass body. Success is true only for
 * SuccessCode, which the constructor sets as the default result.
 */
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands
{
    /// <summary>
    /// Base response object
    /// </summary>
    public abstract class ResponseBase : ISerializableObject
    {
        protected abstract void OnSerialize(BinaryWriter writer);
        protected abstract void OnDeserialize(BinaryReader reader);

        /// <summary>
        /// Execution result code
        /// </summary>
        public ServerResultCodes Result { get; set; }

        /// <summary>
        /// Execution result code
        /// </summary>
        public bool Success => Result == ServerResultCodes.SuccessCode;

        /// <summary>
        /// Error text
        /// </summary>
        public string ErrorText
        {
            get { return m_errorText; }
            set { m_errorText = value; }
        }
        /// <summary>
        /// Starts empty rather than null, because BinaryWriter.Write(string) throws on null and the
        /// header always writes this text.
        /// </summary>
        private string m_errorText = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public ResponseBase()
        {
            Result = ServerResultCodes.SuccessCode;
        }

        public virtual string Dump()
        {
            return ToString();
        }

        public void Serialize(BinaryWriter writer)
        {
            // Header order must match Deserialize exactly, since the subclass body is read
            // straight after it.
            writer.Write((uint) Result);
            writer.Write(ErrorText);

            OnSerialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            Result = (ServerResultCodes) reader.ReadUInt32();
            ErrorText = reader.ReadString();

            OnDeserialize(reader);
        }
    }
}
