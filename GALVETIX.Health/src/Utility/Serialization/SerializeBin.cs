/*
 * Binary counterpart of the XML base. Serialize writes GetVersion() as a length-prefixed string
 * and then the subclass payload. Deserialize reads that string first, parses it into a Version and
 * hands it to OnDeserialize, so writer and reader must keep this order.
 */
using System;
using System.IO;

namespace GALVETIX.Health.Utility.Serialization
{
    public abstract class SerializeBin : ISerializeBin
    {
        protected abstract System.Version GetVersion();

        #region ISerializeBin 成员

        protected abstract void OnSerialize(System.IO.BinaryWriter w);

        public void Serialize(System.IO.BinaryWriter w)
        {
            w.Write(GetVersion().ToString());
            OnSerialize(w);
        }

        #endregion

        #region IDeserializeBin 成员

        protected abstract void OnDeserialize(System.IO.BinaryReader r, System.Version v);

        public void Deserialize(System.IO.BinaryReader r)
        {
            // The Version constructor throws on text like "1" or on garbage, so a stream that does
            // not begin with a stamp such as "1.2" fails here before the subclass reads anything.
            var version = new System.Version(r.ReadString());
            OnDeserialize(r, version);
        }

        #endregion
    }
}
