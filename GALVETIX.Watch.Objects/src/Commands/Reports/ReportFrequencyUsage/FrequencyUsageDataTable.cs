/*
 * A table of frequency usage data made of columns, each identified by its system, site and peer
 * triple; DatePart and FirstRecordTime describe the row interval and the first row. Callers add a
 * column with AddColumn before putting cells into it with AddItem, and both AddItem and GetItem
 * throw when the triple has no column. The row count comes either from an explicit override or
 * from the largest row index across all columns. Serialization writes DatePart, FirstRecordTime
 * and the column count, then each column in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage
{
    public class FrequencyUsageDataTable : ISerializableObject, IEnumerable<FrequencyDataColumn>
    {
        private List<FrequencyDataColumn> m_columns = new List<FrequencyDataColumn>();
        /// <summary>
        /// A negative value means no explicit count, so RowsCount computes it from the columns. Any
        /// value of 0 or more set through RowsCount is returned as is.
        /// </summary>
        private int m_rowsCount = -1; // -1 - do not define

        /// <summary>
        /// Define interval in row
        /// </summary>
        public DatePart DatePart
        {
            get;
            set;
        }

        /// <summary>
        /// Defines the first row time
        /// </summary>
        public DateTimeEx FirstRecordTime
        {
            get;
            set;
        }

        public FrequencyDataColumn this[int index]
        {
            get
            {
                // A column index out of range gives null rather than an exception.
                if (index >= 0 && index < m_columns.Count)
                {
                    return m_columns[index];
                }

                return null;    
            }
        }

        public FrequencySingleData this[int col, int row]
        {
            get
            {
                if (col >= 0 && col < m_columns.Count)
                {
                    // A valid column with no cell at that row also gives null, because the column
                    // indexer returns null for missing rows.
                    return m_columns[col][row];
                }

                return null;
            }
        }

        public int ColumnsCount
        {
            get
            {
                return m_columns.Count;
            }
        }

        public int RowsCount
        {
            get 
            {
                if (m_rowsCount >= 0)
                {
                    return m_rowsCount;
                }
                
                // Starts at -1 so that an empty table, or one whose columns are all empty, reports
                // 0 rows.
                int result = -1;

                foreach (var column in m_columns)
                {
                    if (column.RowsCount > result)
                    {
                        result = column.RowsCount;
                    }
                }
                
                // Turns the highest index into a count. Example: columns whose highest rows are 3
                // and 7 give 8; with no cells anywhere, result stays -1 and 0 is returned.
                return result != -1 ? result + 1 : 0;
            }
            set
            {
                // Setting a negative value switches back to the computed count.
                m_rowsCount = value;
            }
        }

        public void AddColumn(Guid systemId, uint siteId, uint peerId, string fullName)
        {
            // Columns are matched on all three ids, so the same peer under another site or system
            // gets a separate column.
            var item = m_columns.FirstOrDefault(T => T.SystemId == systemId && T.PeerId == peerId && T.SiteId == siteId);

            if (item == null)
            {
                item = new FrequencyDataColumn();
                item.SystemId = systemId;
                item.SiteId = siteId;
                item.PeerId = peerId;
                item.FullName = fullName;
                m_columns.Add(item);
            }
            else
            {
                // A triple that already has a column is rejected with a plain Exception.
                throw new Exception("This element already exists");
            }
        }

        public void AddItem(Guid systemId, uint siteId, uint peerId, int interval, FrequencySingleData item)
        {
            var resultItem = m_columns.FirstOrDefault(T => T.SystemId == systemId && T.PeerId == peerId && T.SiteId == siteId);

            if (resultItem == null)
            {   
                // Thrown for any unknown triple, even though the parameter named is systemId.
                throw new ArgumentOutOfRangeException("systemId");
            }

            // Goes through the column's add-only indexer, so a second item for the same interval
            // is ignored.
            resultItem[interval] = item;
        }

        public FrequencySingleData GetItem(Guid systemId, uint siteId, uint peerId, int interval) 
        {
            var resultItem = m_columns.FirstOrDefault(T => T.SystemId == systemId && T.PeerId == peerId && T.SiteId == siteId);

            if (resultItem == null)
            {   
                throw new ArgumentOutOfRangeException("systemId");
            }

            // Returns null when the column exists but has no cell for that interval.
            return resultItem[interval];
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write((int)DatePart);
            FirstRecordTime.Serialize(writer);
            // The explicit row count override is not written, so a fresh receiving table computes
            // its row count from the columns.
            writer.Write(m_columns.Count());

            foreach (var item in m_columns)
            {
                item.Serialize(writer);
            }
        }

        public void Deserialize(BinaryReader reader)
        {
            // Columns are reset before reading; the list is created again after the count is read,
            // with the same effect.
            m_columns = new List<FrequencyDataColumn>();
            DatePart = (DatePart)reader.ReadInt32();
            FirstRecordTime = DateTimeEx.Deserialize(reader);
            var itemsCount = reader.ReadInt32();
            m_columns = new List<FrequencyDataColumn>();

            for (int i = 0; i < itemsCount; i++)
            {
                FrequencyDataColumn item = new FrequencyDataColumn();
                item.Deserialize(reader);
                m_columns.Add(item);
            }            
        }

        /// <summary>
        /// Yields columns in insertion order. Changing the table during enumeration makes the list
        /// enumerator throw.
        /// </summary>
        public IEnumerator<FrequencyDataColumn> GetEnumerator()
        {
            foreach (var value in m_columns)
            {
                yield return value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
