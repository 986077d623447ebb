/*
 * Request command with an optional latitude and longitude, each written as a presence flag
 * followed, when set, by an eight-byte double, so either can be sent without the other.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class UpdateElementLocationRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.UpdateElementLocationRequest;

        public System.Double? Latitude { get; set; }
        public System.Double? Longitude { get; set; }
        
        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Latitude.HasValue);
            if (Latitude.HasValue)
            {
                writer.Write(Latitude.Value);
            }

            writer.Write(Longitude.HasValue);
            if (Longitude.HasValue)
            {
                writer.Write(Longitude.Value);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            // A false flag leaves the coordinate as it was, which is null on a new instance.
            if (reader.ReadBoolean())
            {
                Latitude = reader.ReadDouble();
            }
            if (reader.ReadBoolean())
            {
                Longitude = reader.ReadDouble();
            }
        } 
    }
}
