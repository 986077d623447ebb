/*
 * Response whose body is one Address string, which must be non-null when serializing because
 * BinaryWriter.Write(string) throws on null.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class UpdateElementLocationResponse : ResponseBase
    {
        public string Address { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Address);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Address = reader.ReadString();
        }
    }
}
