/*
 * A request sending a device Id string and a push provider cast to Int32, read back in the same
 * order; the response type has no body.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class ClientDeviceUdpateResponse : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {

        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }

    public class ClientDeviceUpdateRequest : RequestBase
    {
        public string Id { get; set; }
        public PushProviderType PushProvider { get; set; }
        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.AUTH_CLIENT_DEVICE_UPDATE;
            }
        }

        public override void Serialize(BinaryWriter writer)
        {
            // Id must be non-null here, since BinaryWriter.Write(string) does not accept null.
            writer.Write(Id);
            writer.Write((int)PushProvider);
        }

        public override void Deserialize(BinaryReader reader)
        {
            Id = reader.ReadString();
            // Any Int32 is cast back to PushProviderType without checking that it is a defined
            // member.
            PushProvider = (PushProviderType)reader.ReadInt32();
        }
    }
}
