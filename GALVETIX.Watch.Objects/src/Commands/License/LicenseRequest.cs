/*
 * Request command with an empty body: Serialize and Deserialize write and read nothing, so only
 * its Command value identifies it.
 */
using GALVETIX.License;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.License
{
    public class LicenseRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.LicenseRequest;
        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }
}
