/*
 * Sends a list of SLA records to be saved under CMD_INCIDENT_EDIT_SLA, using the shared ExWrite
 * and ExReadList list helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.IM;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class SLAEditRequest : RequestBase
    {
        public List<SlaRecord> SlaRecords { get; set; }

        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_EDIT_SLA;

        public SLAEditRequest() { }

        public SLAEditRequest(List<SlaRecord> records)
        {
            SlaRecords = records;
        }

        public override void Deserialize(BinaryReader reader)
        {
            SlaRecords = reader.ExReadList(r => new SlaRecord(r));
        }

        public override void Serialize(BinaryWriter writer)
        {
            // The records are cast to ISerializableObject to match ExWrite's parameter type. A
            // null list is passed through as null.
            writer.ExWrite(SlaRecords?.ToList().Cast<GALVETIX.Shared.Common.ISerializableObject>().ToList());
        }
    }
}
