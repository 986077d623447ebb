/*
 * Returns the devices as a single JSON string. Json must be set before serializing, since
 * BinaryWriter.Write(string) throws on null.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Devices
{
    public class DevicesResponse : ResponseBase
    {
        #region Public Properties

        public string Json { get; set; }

        #endregion Public Properties

        protected override void OnDeserialize(BinaryReader reader)
        {
            Json = reader.ReadString();
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Json);
        }
    }
}
