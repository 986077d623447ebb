/*
 * Alias entry for one unit, with a nullable group flag, a numeric ID, alias text and a radio type,
 * written to and read from a binary stream in a fixed field order.
 */
using GALVETIX.Shared.Common;
using System.IO;

namespace GALVETIX.Watch.Objects.Aliasing
{
    //Analog to Aliasing Service's UnitIDRecord
    public class UnitIDRecord : ISerializableObject
    {
        #region Fields

        public bool? IsGroup { get; set; }

        public uint UnitID { get; set; }

        public string Alias { get; set; }

        public RadioType RadioType { get; set; }

        #endregion

        #region ISerializableObject Members

        public void Serialize(BinaryWriter writer)
        {
            // Each nullable field is preceded by a presence flag, so a null IsGroup or Alias
            // writes a single false byte and no value.
            if (!this.IsGroup.HasValue)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);

                writer.Write(this.IsGroup.Value);
            }

            writer.Write(this.UnitID);

            if (this.Alias == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);

                writer.Write(this.Alias);
            }

            writer.Write((int)this.RadioType);
        }

        public void Deserialize(BinaryReader reader)
        {
            // Reads must follow the write order exactly; an absent value leaves the property as it
            // was, which is null on a new instance.
            if (reader.ReadBoolean())
            {
                this.IsGroup = reader.ReadBoolean();
            }

            this.UnitID = reader.ReadUInt32();

            if (reader.ReadBoolean())
            {
                this.Alias = reader.ReadString();
            }

            this.RadioType = (RadioType)reader.ReadInt32();
        }

        #endregion
    }
}
