/*
 * A request carrying an optional Device behind a one-byte presence flag, and a response with no
 * body.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class ClientDeviceUdpate2Response : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {

        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }

    public class ClientDeviceUpdate2Request : RequestBase
    {
        public Device Device;

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.AUTH_CLIENT_DEVICE_UPDATE_2;
            }
        }

        public override void Serialize(BinaryWriter writer)
        {
            // Writing true only when a device exists keeps writer and reader in step: with no
            // device, the stream holds just the false flag and Deserialize leaves Device null.
            writer.Write(Device != null);
            Device?.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                Device = new Device(reader);
            }
        }
    }
}
