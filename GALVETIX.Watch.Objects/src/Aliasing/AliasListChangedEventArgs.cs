/*
 * Carries a DataTable of alias rows tagged with its alias type and writes it to a binary stream.
 * The stream holds the type as an int, then a byte count, then the BinaryFormatter image of the
 * table. Deserialize reads in that same order and accepts only the types that
 * DataTableSerializationBinder allows. The reader constructor fills an instance directly from a
 * stream.
 */
using System;
using System.Data;
using GALVETIX.Shared.Common;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GALVETIX.Watch.Objects.Aliasing
{
    /// <summary>
    /// Represents information about changes in the group of alias etities
    /// </summary>
    public class AliasListChangedEventArgs : EventArgs, ISerializableObject
    {
        #region Properties

        public AliasUnitIDTypes Aliastype { get; private set; }

        public DataTable Items { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of AliasListChangedEventArgs.
        /// </summary>
        public AliasListChangedEventArgs(DataTable items, AliasUnitIDTypes aliastype)
        {
            this.Items = items;
            this.Aliastype = aliastype;
        }

        #endregion

        #region Methods

        #region ISerializableObject Members

        public void Serialize(BinaryWriter writer)
        {
            writer.Write((int)this.Aliastype);

            // A null table is written with length 0, so the reader skips the payload.
            byte[] data = new byte[0];
            if (this.Items != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(ms, this.Items);
                    data = ms.ToArray();
                }
            }

            writer.Write(data.Length);
            writer.Write(data);
        }

        public void Deserialize(BinaryReader reader)
        {
            this.Aliastype = (AliasUnitIDTypes)reader.ReadInt32();

            int length = reader.ReadInt32();
            // With length 0, Items keeps its earlier value: null after the parameterless
            // constructor, or an empty table after the reader constructor.
            if (length > 0)
            {
                using (MemoryStream ms = new MemoryStream(reader.ReadBytes(length)))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new DataTableSerializationBinder();
                    this.Items = (DataTable)formatter.Deserialize(ms);
                }
            }
        }

        public AliasListChangedEventArgs () { }

        public AliasListChangedEventArgs(BinaryReader reader)
        {
            // Set beforehand so that a zero-length payload still leaves a usable empty table.
            this.Items = new DataTable();
            this.Deserialize(reader);
        }

        #endregion

        #endregion
    }
}
