/*
 * Requests the incident records of one server under CMD_INCIDENT_RECORDS.
 */
using System.IO;

using GALVETIX.Watch.Objects.IM;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentRecordsRequest : ReportParamsRequest
    {
        public string ServerName { get; set; }

        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_RECORDS;

        public IncidentRecordsRequest()
        { }

        public IncidentRecordsRequest(string serverName)
        {
            ServerName = serverName;
        }

        /// <summary>
        /// The base method is not called, so of the ReportParamsRequest state only ServerName
        /// reaches the stream. A null name is sent as empty.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(ServerName ?? string.Empty);
        }

        public override void Deserialize(BinaryReader reader)
        {
            ServerName = reader.ReadString();

        }
    }
}
