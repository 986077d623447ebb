/*
 * A serializable copy of a VoiceGW configuration entry's name, host name, optional port and
 * optional used flag, written and read in that order through the Ex extension methods, with value
 * equality over all four fields.
 */
using GALVETIX.Health.Model.Config.CapMax;
using GALVETIX.Shared.Common;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax
{
    public class VoiceGw : ISerializableObject
    {
        public string Name;
        public string Hostname;
        public int? Port;
        public bool? Used;

        public VoiceGw()
        {

        }

        /// <summary>
        /// Copies the four values from the configuration object; src must not be null.
        /// </summary>
        public VoiceGw(VoiceGW src)
        {
            Name = src.Name;
            Hostname = src.HostName;
            Port = src.Port;
            Used = src.Used;
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.ExWrite(Name);
            writer.ExWrite(Hostname);
            writer.ExWrite(Port);
            writer.ExWrite(Used);
        }

        public void Deserialize(BinaryReader reader)
        {
            Name = reader.ExReadString();
            Hostname = reader.ExReadString();
            Port = reader.ExReadNullableInt();
            Used = reader.ExReadNullableBool();
        }

        public override bool Equals(object obj)
        {
            VoiceGw o_VoiceGw = obj as VoiceGw;
            if (o_VoiceGw == null)
            {
                return false;
            }
            // String != compares contents; for the nullable fields two nulls are equal while null
            // and a value are not, so a Port of null and a Port of 0 differ.
            if (Name != o_VoiceGw.Name)
            {
                return false;
            }
            if (Hostname != o_VoiceGw.Hostname)
            {
                return false;
            }
            if (Port != o_VoiceGw.Port)
            {
                return false;
            }
            if (Used != o_VoiceGw.Used)
            {
                return false;
            }
            return true;
        }
    }
}
