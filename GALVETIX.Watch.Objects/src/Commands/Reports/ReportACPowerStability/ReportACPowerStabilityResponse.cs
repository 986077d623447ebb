/*
 * Report reply carrying radio status records and a flag for an exceeded item limit. Both
 * directions wrap the list in a SerializableCollection, which handles the records. The limit flag
 * always follows the collection.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportACPowerStability
{
    public class ReportACPowerStabilityResponse : ResponseBase
    {
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private List<RadioStatusRecord> m_radioStatusRecords = new List<RadioStatusRecord>();

        public List<RadioStatusRecord> RadioStatusRecords { get => m_radioStatusRecords; set => m_radioStatusRecords = value; }
        public bool IsItemsLimitExceeded { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            var src = new SerializableCollection<RadioStatusRecord>(RadioStatusRecords);
            src.Serialize(writer);
            writer.Write(IsItemsLimitExceeded);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A fresh list is created and wrapped here. The wrapper's Deserialize is the only step
            // that can fill it, so no earlier list is reused.
            RadioStatusRecords = new List<RadioStatusRecord>();
            var src = new SerializableCollection<RadioStatusRecord>(RadioStatusRecords);
            src.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }
    }
}
