/*
 * Response carrying a ServerDescription plus a version int, a culture and a server Guid. Serialize
 * writes all four in that order. Deserialize reads tolerantly: a failed version read becomes -1,
 * and the culture and Guid are read only when the executing assembly's version equals the
 * description's ServerVersion.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.EngineMirroredObjects.Network;
using System;
using System.IO;
using System.Globalization;
using System.Reflection;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class ServerConfigResponse : ResponseBase
    {
        private ServerDescription m_serverConfig;

        public ServerDescription ServerConfig
        {
            get { return m_serverConfig; }
            set { m_serverConfig = value; }
        }

        public CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;
        public Guid ServerGuid { get; set; }
	    public Int32 MobileServerVersion { get; private set; } = 1;

        protected override void OnSerialize(BinaryWriter writer)
        {
            m_serverConfig.Serialize(writer);
            writer.Write(MobileServerVersion);
            writer.Write(Culture.Name);
            writer.Write(ServerGuid.ToByteArray());
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            m_serverConfig = new ServerDescription(reader);

            // Any exception here, such as the stream ending right after the description, is caught
            // and gives -1 instead of the default 1.
            try
            {
                MobileServerVersion = reader.ReadInt32();
            }
            catch
            {
                MobileServerVersion = -1;  //for downgrade compatibility
            }

            // On a mismatch, Culture and ServerGuid keep their current values, which on a new
            // instance are InvariantCulture and an empty Guid.
            if (Assembly.GetExecutingAssembly().GetName().Version != m_serverConfig.ServerVersion)
            {
                return;
            }

            Culture = CultureInfo.GetCultureInfo(reader.ReadString());

            try
            {
                // ReadBytes returns fewer than 16 bytes at end of stream, and the Guid constructor
                // then throws, leaving an empty Guid here.
                ServerGuid = new Guid(reader.ReadBytes(16));
            }
            catch
            {
                ServerGuid = default(Guid);
            }
        }
    }
}
