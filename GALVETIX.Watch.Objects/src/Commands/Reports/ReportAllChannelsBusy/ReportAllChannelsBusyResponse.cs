/*
 * Returns the all-channels-busy report: a list of unipolar signal fragments and a channel count.
 * The layout is an int fragment count, then each fragment, then the channel count as an int.
 * OnDeserialize reads them in that order.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Watch.Objects.TrboSystem.Usage;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy
{
    public class ReportAllChannelsBusyResponse : ResponseBase
    {
        private List<UnipolarSignalFragment> m_items = new List<UnipolarSignalFragment>();
        private int m_channelCount;

        public List<UnipolarSignalFragment> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                // Null clears the list in place rather than storing null, so m_items is not set to
                // null here and the serializer can read its Count.
                if (value == null)
                {
                    m_items.Clear();
                    return;
                }

                m_items = value;
            }
        }

        public int ChannelCount
        {
            get 
            { 
                return m_channelCount;
            }
            set
            {
                m_channelCount = value;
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

            // Written after the fragments, so a reader must consume every fragment before reaching
            // it.
            writer.Write(ChannelCount);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Replaces the list so earlier fragments are dropped. A count of zero or less leaves
            // it empty.
            m_items = new List<UnipolarSignalFragment>();
            int sizesIntArrayLength = reader.ReadInt32();
            for (int i = 0; i < sizesIntArrayLength; ++i)
            {
                m_items.Add(new UnipolarSignalFragment(reader));
            }

            ChannelCount = reader.ReadInt32();
        }
    }
}
