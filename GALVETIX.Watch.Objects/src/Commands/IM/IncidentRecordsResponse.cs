/*
 * Returns a list of incident records framed with booleans: true before each record and one false
 * after the last.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentRecordsResponse : ResponseBase
    {
        public List<IncidentRecord> Records { get; set; }

        /// <summary>
        /// Starts with an empty list, so a sender that adds nothing sends just the terminating
        /// false.
        /// </summary>
        public IncidentRecordsResponse()
        {
            Records = new List<IncidentRecord> { };
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // A null list set by a caller is replaced with an empty one, so serialization still
            // writes the terminator.
            if (Records == null) Records = new List<IncidentRecord> { };
            foreach (var rec in Records)
            {
                writer.Write(true);
                rec.Serialize(writer);
            }

            writer.Write(false);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            var list = new List<IncidentRecord>();
            while (reader.ReadBoolean())
            {
                list.Add(new IncidentRecord(reader));
            }

            Records = list;
        }
    }
}
