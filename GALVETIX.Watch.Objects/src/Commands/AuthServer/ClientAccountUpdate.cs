/*
 * A request with an empty body; the response returns an optional email behind a presence flag and
 * a Guid as its 16 raw bytes.
 */
using GALVETIX.Shared.Network;
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class ClientAccountUpdateRequest : RequestBase
    {
        public override CommandEnum Command { get; } = CommandEnum.AUTH_CLIENT_ACCOUNT_UPDATE;

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }

    public class ClientAccountUpdateResponse : ResponseBase
    {
        public string Email;
        public Guid Guid;

        protected override void OnSerialize(BinaryWriter writer)
        {
            // A null, empty or whitespace-only email is sent as absent, so the reader leaves Email
            // null on a fresh response; for example "  " is not transmitted.
            writer.Write(!string.IsNullOrWhiteSpace(Email));
            if (!string.IsNullOrWhiteSpace(Email))
            {
                writer.Write(Email);
            }
            writer.Write(Guid.ToByteArray());
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                Email = reader.ReadString();
            }
            Guid = new Guid(reader.ReadBytes(16));
        }
    }
}
