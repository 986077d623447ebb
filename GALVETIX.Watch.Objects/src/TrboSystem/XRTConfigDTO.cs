using System;
using System.Net;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.TrboSystem
{
    /// <summary>
    /// XRT config dto.
    /// </summary>
    public class XRTConfigDTO : ISerializableObject
    {
        private string m_name = "";
        /// <summary>
        /// Name part of xrt config
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// EndPoint part in xrt config
        /// </summary>
        public IPEndPoint EndPoint { get; set; }

        /// <summary>
        /// Id part in xrt config
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Active part in xrt config dto
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// .ctor(BinaryReader)
        /// </summary>
        /// <param name="reader"></param>
        public XRTConfigDTO(BinaryReader reader)
        {
            this.Deserialize(reader);
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public XRTConfigDTO()
        {
        }

        /// <summary>
        /// Serialize this config
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(this.Name);
            writer.Write(this.EndPoint.Address.ToString());
            writer.Write(this.EndPoint.Port);
            writer.Write(this.ID.ToByteArray());
            writer.Write(this.Active);
        }

        /// <summary>
        /// Deserialize this config
        /// </summary>
        /// <param name="reader"></param>
        public void Deserialize(BinaryReader reader)
        {
            this.Name = reader.ReadString();

            System.Net.IPAddress address;
            // An unparsable address yields null, and the IPEndPoint constructor below then throws.
            System.Net.IPAddress.TryParse(reader.ReadString(), out address);
            int port = reader.ReadInt32();

            this.EndPoint = new IPEndPoint(address, port);
            this.ID = new Guid(reader.ReadBytes(16));
            this.Active = reader.ReadBoolean();
        }
    }
}
