/*
 * A request carrying one session id as an Int32, and a response with no body.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class LogoutRequest : RequestBase
    {
        public int SessionId { get; set; }

        /// <summary>
        /// Leaves SessionId at zero until Deserialize or the setter assigns one.
        /// </summary>
        public LogoutRequest()
        {

        }

        public LogoutRequest(int sessionId)
        {
            SessionId = sessionId;
        }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_LOGOUT; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            // BinaryWriter writes the Int32 as four little-endian bytes, which ReadInt32 reads
            // back.
            writer.Write(SessionId);
        }

        public override void Deserialize(BinaryReader reader)
        {
            SessionId = reader.ReadInt32();
        }
    }

    public class LogoutResponse : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }
}
