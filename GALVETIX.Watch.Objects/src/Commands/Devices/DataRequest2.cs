/*
 * Requests data for a list of key subscriptions under the Data2 command, written as a plain Int32
 * count followed by each KeySubscription2 in turn; two keys give the value 2 and then both keys'
 * bytes.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Rest.Data;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Devices
{
    public class DataRequest2 : RequestBase
    {
        public DataRequest2() : this(new List<KeySubscription2>())
        { 
        }

        public DataRequest2(List<KeySubscription2> keys)
        {
            Keys = keys;
        }

        public List<KeySubscription2> Keys { get; }

        #region RequestBase

        public override CommandEnum Command => CommandEnum.Data2;

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Keys.Count);
            foreach (var key in Keys)
            {
                key.Serialize(writer);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            // Keys has no setter, so Deserialize refills the list the constructor supplied;
            // clearing it first keeps keys from an earlier read from piling up.
            Keys.Clear();
            var cnt = reader.ReadInt32();
            for (var i = 0; i < cnt; ++i)
            {
                Keys.Add(new KeySubscription2(reader));
            }
        }

        #endregion RequestBase
    }
}
