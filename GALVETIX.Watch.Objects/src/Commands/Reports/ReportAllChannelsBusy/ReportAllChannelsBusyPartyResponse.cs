/*
 * Returns the all-channels-busy party report as a list of log records. The records are written as
 * an int count followed by each record, and read back the same way.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy
{
    public class ReportAllChannelsBusyPartyResponse : ResponseBase
    {
        private List<LogRecord> m_items = new List<LogRecord>();

        public List<LogRecord> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                // A null assignment clears the current list instead of storing null, so this
                // setter never makes Items null.
                if (value == null)
                {
                    m_items.Clear();
                    return;
                }

                m_items = value;
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            int sizesIntArrayLength = m_items.Count;
            writer.Write(sizesIntArrayLength);

            foreach (var signalFragment in Items)
            {
                signalFragment.Serialize(writer);
            }
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A fresh list replaces the old one, so records from before the read are not mixed in.
            m_items = new List<LogRecord>();

            int sizesIntArrayLength = reader.ReadInt32();
            // A count of zero or less leaves the list empty.
            for (int i = 0; i < sizesIntArrayLength; ++i)
            {
                m_items.Add(new LogRecord(reader));
            }
        }
    }
}
