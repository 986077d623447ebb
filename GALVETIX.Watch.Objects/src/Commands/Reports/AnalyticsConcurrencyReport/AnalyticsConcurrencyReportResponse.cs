/*
 * Holds a reply made of three point series, for busy, unavailable, and busy-plus-unavailable
 * channels, each with its own maximum. OnSerialize writes the three series through
 * SerializableCollection wrappers and then the three maxima as Int32 values. OnDeserialize reads
 * them back in exactly that order, filling the lists the properties already hold. Private helpers
 * also write and read a dictionary from DateTimeEx to Int32 as a count followed by key and value
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsConcurrencyReport
{
    public class AnalyticsConcurrencyReportResponse: ResponseBase
    {
        private List<ValueArgumentPoint> m_busyChannels = new List<ValueArgumentPoint>();
        private List<ValueArgumentPoint> m_unavailableChannels = new List<ValueArgumentPoint>();
        private List<ValueArgumentPoint> m_busyAndUnavChannels = new List<ValueArgumentPoint>();

        /// <summary>
        /// The maxima start at -1 and keep that value until they are set or read from a stream.
        /// </summary>
        public int BusyChannelsMaxValue = -1;
        public int UnavailableChannelsMaxValue = -1;
        public int BusyAndUnavChannelsMaxValue = -1;

        /// <summary>
        /// Points
        /// </summary>
        public List<ValueArgumentPoint> BusyChannels
        {
            get { return m_busyChannels; }
            set { m_busyChannels = value; }
        }

        public List<ValueArgumentPoint> UnavailableChannels
        {
            get { return m_unavailableChannels; }
            set { m_unavailableChannels = value; }
        }

        public List<ValueArgumentPoint> BusyAndUnavChannels
        {
            get { return m_busyAndUnavChannels; }
            set { m_busyAndUnavChannels = value; }
        }

        #region Overriden Methods

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            // Each wrapper is built around the list the property already holds and is then
            // dropped, so the points that are read end up in that list rather than in a new one.
            var busyChannels = new SerializableCollection<ValueArgumentPoint>(BusyChannels);
            busyChannels.Deserialize(reader);

            var unavailableChannels = new SerializableCollection<ValueArgumentPoint>(UnavailableChannels);
            unavailableChannels.Deserialize(reader);

            var busyAndUnavChannels = new SerializableCollection<ValueArgumentPoint>(BusyAndUnavChannels);
            busyAndUnavChannels.Deserialize(reader);

            // The maxima follow all three series on the wire, so they can only be read after the
            // series have been consumed.
            BusyChannelsMaxValue = reader.ReadInt32();
            UnavailableChannelsMaxValue = reader.ReadInt32();
            BusyAndUnavChannelsMaxValue = reader.ReadInt32();
        }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            var busyChannels = new SerializableCollection<ValueArgumentPoint>(BusyChannels);
            busyChannels.Serialize(writer);

            var unavailableChannels = new SerializableCollection<ValueArgumentPoint>(UnavailableChannels);
            unavailableChannels.Serialize(writer);

            var busyAndUnavChannels = new SerializableCollection<ValueArgumentPoint>(BusyAndUnavChannels);
            busyAndUnavChannels.Serialize(writer);

            writer.Write(BusyChannelsMaxValue);
            writer.Write(UnavailableChannelsMaxValue);
            writer.Write(BusyAndUnavChannelsMaxValue);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes the entry count first so DeSerializeDictionary knows how many key and value pairs
        /// to read.
        /// </summary>
        private void SerializeDictionary(Dictionary<DateTimeEx, Int32> dict, System.IO.BinaryWriter writer)
        {
            writer.Write(dict.Count);
            foreach (var pair in dict)
            {
                pair.Key.Serialize(writer);
                writer.Write(pair.Value);
            }
        }

        private Dictionary<DateTimeEx, Int32> DeSerializeDictionary(System.IO.BinaryReader reader)
        {
            Dictionary<DateTimeEx, Int32> result = new Dictionary<DateTimeEx, int>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                // The key is read through DateTimeEx.Deserialize with false, and a key that is
                // read twice makes Add throw ArgumentException.
                DateTimeEx time = DateTimeEx.Deserialize(reader, false);
                Int32 value = reader.ReadInt32();
                result.Add(time, value);
            }
            return result;
        }

        #endregion
    }
}
