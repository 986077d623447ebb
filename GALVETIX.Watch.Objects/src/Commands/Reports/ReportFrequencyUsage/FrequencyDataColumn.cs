/*
 * One column of the frequency usage table. It is identified by system id, site id and peer id, and
 * it holds cells keyed by an integer row index. Cells are stored sparsely in a dictionary, so
 * missing rows read back as null, and RowsCount reports the highest key used, not the number of
 * cells. Serialization writes the identity, a length-prefixed UTF-8 name, then each key with its
 * cell. Deserialization rebuilds the dictionary from scratch and reads the name through a bounded,
 * chunked reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage
{
    public class FrequencyDataColumn : ISerializableObject
    {
        /// <summary>
        /// Keys are row indices and need not be contiguous; for example, a column may hold cells
        /// only at rows 0 and 5.
        /// </summary>
        private Dictionary<int, FrequencySingleData> m_items = new Dictionary<int, FrequencySingleData>();

        public Guid SystemId
        {
            get;
            set;
        }    

        public uint SiteId
        {
            get;
            set;
        }

        public uint PeerId
        {
            get;
            set;
        }

        public string SystemName
        {
            get;
            set;
        }

        public string FullName
        {
            get;
            set;
        }

        public int RowsCount
        {
            get
            {
                // Gives the highest row index, or -1 when the column is empty. Example: keys 0, 2
                // and 7 give 7 even though there are three cells; the table adds one to turn this
                // into a count.
                return m_items.Keys.Any() ? m_items.Keys.Max() : -1;
            }
        }

        public FrequencySingleData this[int index]
        {
            get
            {
                // Returns null rather than throwing for a row that has no cell.
                if (m_items.ContainsKey(index))
                {
                    return m_items[index];
                }

                return null;
            }
            // The setter only adds. An index that already holds a cell keeps its first value, and
            // the new one is silently ignored.
            set
            {
                if (!m_items.ContainsKey(index))
                {
                    m_items.Add(index, value);
                }
            }
        }

        public void Serialize(BinaryWriter writer)
        {
            // The Guid is written as its 16 raw bytes, which Deserialize reads back with
            // ReadBytes(16).
            writer.Write(SystemId.ToByteArray());
            writer.Write(SiteId);
            writer.Write(PeerId);

            // A null name is written as length 0, the same as an empty name, and Deserialize
            // assigns nothing to FullName when it reads length 0.
            if (FullName == null)
            {
                writer.Write(0);
            }
            else
            {
                byte[] fullNameBytes = Encoding.UTF8.GetBytes(FullName);
                // The prefix is the UTF-8 byte count, not the character count; for example, a name
                // made of one two-byte character writes 2.
                writer.Write(fullNameBytes.Length);
                writer.Write(fullNameBytes);
            }

            writer.Write(m_items.Count);

            // Dictionary enumeration order is not fixed, but each cell carries its key, so the
            // reader rebuilds the same mapping whatever the order.
            foreach (var item in m_items)
            {
                writer.Write(item.Key);
                item.Value.Serialize(writer);
            }
        }

        public void Deserialize(BinaryReader reader)
        {
            // Cells from a previous read are discarded before new ones are added.
            m_items = new Dictionary<int, FrequencySingleData>();

            SystemId = new Guid(reader.ReadBytes(16));
            SiteId = reader.ReadUInt32();
            PeerId = reader.ReadUInt32();

            var fullNameLength = reader.ReadInt32();
            if (fullNameLength != 0)
            {
                FullName = Encoding.UTF8.GetString(ReadBytesBounded(reader, fullNameLength));
            }

            var itemsCount = reader.ReadInt32();

            for (int i = 0; i < itemsCount; i++)
            {
                FrequencySingleData item = new FrequencySingleData();

                var key = reader.ReadInt32();
                item.Deserialize(reader);

                // Dictionary.Add throws if the stream repeats a key.
                m_items.Add(key, item);
            }
        }

        public override string ToString()
        {
            return string.Format("SystemId: {0}, SiteId: {1}, PeerId: {2}, RowsCount: {3}", SystemId, SiteId, PeerId, RowsCount);
        }

        /// <summary>
        /// Reads up to count bytes in 4096-byte chunks, so memory grows with the bytes actually
        /// present rather than being allocated from the claimed length. A negative count is
        /// rejected; if the stream ends early, the loop stops and a shorter array is returned.
        /// Example: count 10000 reads chunks of 4096, 4096 and 1808 bytes.
        /// </summary>
        private static byte[] ReadBytesBounded(BinaryReader reader, int count)
        {
            if (count < 0)
            {
                throw new InvalidDataException("Invalid name length: " + count);
            }

            using (var buffer = new MemoryStream())
            {
                var chunk = new byte[4096];
                while (count > 0)
                {
                    int read = reader.Read(chunk, 0, Math.Min(chunk.Length, count));
                    // Read returns 0 at end of stream; breaking here stops the loop on a truncated
                    // name instead of spinning.
                    if (read == 0)
                    {
                        break;
                    }

                    buffer.Write(chunk, 0, read);
                    count -= read;
                }

                return buffer.ToArray();
            }
        }
    }
}
