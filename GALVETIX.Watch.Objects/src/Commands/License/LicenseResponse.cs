/*
 * Response whose body is a LicenseInfo's own serialized form; deserializing creates a fresh
 * LicenseInfo and reads into it, so LicenseInfo must be set before serializing.
 */
using GALVETIX.License;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.License
{
    public class LicenseResponse : ResponseBase
    {
        public LicenseInfo LicenseInfo { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            LicenseInfo.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            LicenseInfo = new LicenseInfo();
            LicenseInfo.Deserialize(reader);
        }
    }
}
