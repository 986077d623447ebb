/*
 * Event arguments that carry one IncidentRecord. Their binary form is exactly the record's own
 * form: Serialize hands off to IncidentRecord.Serialize, and the reader constructor rebuilds the
 * record through IncidentRecord's reader constructor.
 */
using System;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.IM
{
    public class IncidentChangedEventArgs : EventArgs, ISerializableObject
    {
        public IncidentRecord Item { get; private set; }

        public IncidentChangedEventArgs(IncidentRecord item)
        {
            Item = item;
        }

        public IncidentChangedEventArgs(System.IO.BinaryReader reader)
        {
            Deserialize(reader);
        }

        public void Deserialize(System.IO.BinaryReader reader)
        {
            Item = new IncidentRecord(reader);
        }

        public void Serialize(System.IO.BinaryWriter writer)
        {
            Item.Serialize(writer);
        }
    }

}
