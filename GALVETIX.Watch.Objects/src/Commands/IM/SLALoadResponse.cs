/*
 * Returns SLA records. The sender assigns the write-only Source, and the receiver reads Records,
 * which OnDeserialize fills through ExReadList.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using GALVETIX.Watch.Objects.IM;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class SLALoadResponse : ResponseBase
    {
        public List<SlaRecord> Records { get; private set; }
        public IEnumerable<SlaRecord> Source { private get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Source is materialized into a list and cast to ISerializableObject so that it fits
            // ExWrite's list parameter.
            writer.ExWrite(Source?.ToList().Cast<GALVETIX.Shared.Common.ISerializableObject>().ToList());
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Records = reader.ExReadList(r => new SlaRecord(r));
        }
    }
}
