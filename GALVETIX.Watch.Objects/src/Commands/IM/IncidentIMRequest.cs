/*
 * Requests data for one incident, identified by GUID, on a named server under CMD_INCIDENT_IM.
 */
using System;
using System.IO;

using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentIMRequest : RequestBase
    {
        public string ServerName { get; set; }
        public Guid Guid { get; set; }

        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_IM;

        public IncidentIMRequest()
        { }

        public IncidentIMRequest(Guid guid, string serverName)
        {
            Guid = guid;
            ServerName = serverName;
        }

        public override void Serialize(BinaryWriter writer)
        {
            // The GUID is sent as text and parsed back by new Guid in Deserialize. A null
            // ServerName is sent as empty and reads back as an empty string.
            writer.Write(Guid.ToString());
            writer.Write(ServerName ?? string.Empty);
        }

        public override void Deserialize(BinaryReader reader)
        {
            Guid = new Guid(reader.ReadString());
            ServerName = reader.ReadString();
        }
    }
}
