/*
 * Asks for the device list under the Devices command; the request has no payload, so Serialize and
 * Deserialize do nothing.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Devices
{
    public class DevicesRequest : RequestBase
    {
        #region RequestBase

        public override CommandEnum Command => CommandEnum.Devices;

        public override void Deserialize(BinaryReader reader)
        {
        }

        public override void Serialize(BinaryWriter writer)
        {
        }

        #endregion RequestBase

    }
}
