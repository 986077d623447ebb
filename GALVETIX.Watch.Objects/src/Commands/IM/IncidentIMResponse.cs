/*
 * Returns one optional incident record. The sending side sets the write-only Source, and the
 * receiving side reads Record.
 */
using System.IO;

using GALVETIX.Watch.Objects.IM;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentIMResponse : ResponseBase
    {
        public IncidentRecord Source { private get; set; }
        public IncidentRecord Record { get; private set; }



        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Source != null);
            Source?.Serialize(writer);
            writer.Write(false);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A leading true means a record follows. Otherwise Record stays null.
            if (reader.ReadBoolean())
            {
                Record = new IncidentRecord(reader);
            }
        }
    }
}
