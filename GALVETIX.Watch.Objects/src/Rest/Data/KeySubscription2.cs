/*
 * Subscription key that pairs a WatchKey with topics and free-form parameters, stored in a binary
 * stream. Serialize writes the key, then the topics as a 32-bit int, then the parameters as one
 * JSON string. Deserialize reads them back in that same order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class KeySubscription2:ISerializableObject
    {
        public WatchKey Wid { get; private set; }
        public TopicType Topics { get; private set; }
        public List<object> Parameters { get; private set; }
        public KeySubscription2(WatchKey key, TopicType topics, params object[] parameters)
        {
            Wid = key;
            Topics = topics;
            Parameters = parameters.Length != 0? parameters.ToList():new List<object>();
        }

        public KeySubscription2(BinaryReader r)
        {
            // Every property is filled only by Deserialize, so the reader must be positioned at
            // data written by Serialize.
            Deserialize(r);
        }

        public void Serialize(BinaryWriter writer)
        {
            Wid.Serialize(writer);
            writer.Write((int)Topics);
            writer.Write(JsonSerializer.WriteList(Parameters));
        }

        public void Deserialize(BinaryReader reader)
        {
            Wid = WatchKey.FromBinary(reader);
            Topics = (TopicType) reader.ReadInt32();
            Parameters = JsonSerializer.ReadList<object>(reader.ReadString());
        }
    }
}
