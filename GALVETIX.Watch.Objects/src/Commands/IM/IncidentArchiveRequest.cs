/*
 * Asks the server to archive incidents by GUID under CMD_INCIDENT_ARCHIVE, sending them as a
 * bool-framed list of GUID strings.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentArchiveRequest : RequestBase
    {
        public List<Guid> Guids { get; set; }

        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_ARCHIVE;

        public IncidentArchiveRequest()
        {
        }

        public IncidentArchiveRequest(List<Guid> guids)
        {
            Guids = guids;
        }

        public override void Deserialize(BinaryReader reader)
        {
            List<Guid> guids = new List<Guid>();
            while (reader.ReadBoolean())
            {

                // Each GUID travels as its string form and is parsed back here. For two GUIDs the
                // stream is true, text, true, text, false.
                Guid guid = new Guid(reader.ReadString());
                guids.Add(guid);
            }

            Guids = guids;
        }

        public override void Serialize(BinaryWriter writer)
        {
            foreach (Guid guid in Guids)
            {
                writer.Write(true);
                writer.Write(guid.ToString());
            }

            writer.Write(false);
        }
    }
}
