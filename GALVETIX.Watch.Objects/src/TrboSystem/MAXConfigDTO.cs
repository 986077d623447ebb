using System;
using GALVETIX.Shared.Common;
using System.Net;
using System.IO;

namespace GALVETIX.Watch.Objects.TrboSystem
{
    /// <summary>
    /// Max config dto.
    /// </summary>
    public class MAXConfigDTO : ISerializableObject
    {
        private string m_name = "";
        /// <summary>
        /// Name part in max config.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// EndPoint part in max config.
        /// </summary>
        public IPEndPoint EndPoint { get; set; }

        /// <summary>
        /// Id part in max config.
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Active part in max config.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// .ctor(BinaryReader)
        /// </summary>
        /// <param name="reader"></param>
        public MAXConfigDTO(BinaryReader reader)
        {
            this.Deserialize(reader);
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public MAXConfigDTO()
        {
        }

        /// <summary>
        /// Serialize this object
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(this.Name);
            // The address goes as text and the port as Int32. EndPoint must be non-null here or
            // the write throws.
            writer.Write(this.EndPoint.Address.ToString());
            writer.Write(this.EndPoint.Port);
            writer.Write(this.ID.ToByteArray());
            writer.Write(this.Active);
        }

        /// <summary>
        /// Deserialize this object
        /// </summary>
        /// <param name="reader"></param>
        public void Deserialize(BinaryReader reader)
        {
            this.Name = reader.ReadString();

            System.Net.IPAddress address;
            // The TryParse result is ignored, so unparsable text leaves the address null, and the
            // IPEndPoint constructor then throws ArgumentNullException.
            System.Net.IPAddress.TryParse(reader.ReadString(), out address);
            int port = reader.ReadInt32();

            this.EndPoint = new IPEndPoint(address, port);
            // The Guid is always 16 raw bytes, matching ToByteArray on the write side.
            this.ID = new Guid(reader.ReadBytes(16));
            this.Active = reader.ReadBoolean();
        }
    }
}
