/*
 * Sends an edited incident record under CMD_INCIDENT_EDIT, together with a comment and the editing
 * user's login.
 */
using System.IO;

using GALVETIX.Watch.Objects.IM;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentEditRequest : RequestBase
    {
        public IncidentRecord Incident { get; set; }
        public string Comment { get; set; }
        public string UserLogin { get; set; }

        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_EDIT;

        public IncidentEditRequest()
        { }

        public IncidentEditRequest(IncidentRecord incident, string comment, string userLogin)
        {
            Incident = incident;
            Comment = comment;
            UserLogin = userLogin;
        }

        public override void Deserialize(BinaryReader reader)
        {
            // Fields are read in the order Serialize writes them: login, comment, then the record.
            // This differs from the constructor's argument order.
            UserLogin = reader.ReadString();
            Comment = reader.ReadString();
            Incident = new IncidentRecord(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            // Null strings go out as empty, so they come back as empty strings rather than null.
            // Incident must be set before this is called.
            writer.Write(UserLogin ?? "");
            writer.Write(Comment ?? "");
            Incident.Serialize(writer);
        }
    }
}
