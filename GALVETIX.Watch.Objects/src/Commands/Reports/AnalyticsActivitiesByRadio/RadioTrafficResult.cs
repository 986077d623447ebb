/*
 * Carries one radio's traffic report for a repeater slot and period. A header names the repeater,
 * slot, period and radio, and two lists of records follow: one for voice calls and one for data
 * traffic. Serialize writes the header, an alias flag with an optional alias, then the call list
 * and the data list. Deserialize reads the same sequence into this instance and empties each list
 * before reading into it.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class RadioTrafficResult : ISerializableObject
    {
        #region public

        public Guid RepeaterId { get; set; }
        public uint SlotId { get; set; }
        public Period Range { get; set; }
        public int RadioId { get; set; }
        public string RadioAlias { get; set; }

        #endregion

        #region private

        private List<RadioTrafficResultCallRecord> m_radioCalls = new List<RadioTrafficResultCallRecord>();
        private List<RadioTrafficResultDataRecord> m_radioData = new List<RadioTrafficResultDataRecord>();

        #endregion


        #region C-tor

        /// <summary>
        /// SlotId and RadioId keep their default 0, RadioAlias stays null, and both lists start
        /// empty.
        /// </summary>
        public RadioTrafficResult()
        {
            RepeaterId = Guid.Empty;
            Range = new Period(DateTimeEx.MinValue);
        }

        /// <summary>
        /// Only the header is set here; the call and data lists stay empty until filled through
        /// RadioCalls and RadioData.
        /// </summary>
        public RadioTrafficResult(Guid repeaterId, uint slotId, Period range, int radioId, string radioAlias)
        {
            RepeaterId = repeaterId;
            SlotId = slotId;
            Range = range;
            RadioId = radioId;
            RadioAlias = radioAlias;
        }

        /// <summary>
        /// The inline list initializers run before this body, so Deserialize finds both lists ready
        /// to clear.
        /// </summary>
        public RadioTrafficResult(System.IO.BinaryReader reader)
        {
            Deserialize(reader);
        }

        #endregion

        #region public: Fields

        /// <summary>
        /// The setter replaces the list object itself, so Serialize and Deserialize work on
        /// whichever list was last assigned.
        /// </summary>
        public List<RadioTrafficResultCallRecord> RadioCalls
        {
            get => m_radioCalls;
            set => m_radioCalls = value;
        }

        public List<RadioTrafficResultDataRecord> RadioData
        {
            get => m_radioData;
            set => m_radioData = value;
        }

        #endregion


        #region ISerializableObject

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(RepeaterId.ToByteArray());
            writer.Write(SlotId);
            Range.Serialize(writer);
            writer.Write(RadioId);

            // Null and empty aliases are both sent as a false flag with no string after it, so an
            // empty alias reads back as unset.
            bool hasRadioAlias = !string.IsNullOrEmpty(RadioAlias);
            writer.Write(hasRadioAlias);
            if (hasRadioAlias)
            {
                writer.Write(RadioAlias);
            }

            SerializableCollection<RadioTrafficResultCallRecord> radioCalls = new SerializableCollection<RadioTrafficResultCallRecord>(m_radioCalls);
            radioCalls.Serialize(writer);


            SerializableCollection<RadioTrafficResultDataRecord> radioData = new SerializableCollection<RadioTrafficResultDataRecord>(m_radioData);
            radioData.Serialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            RepeaterId = new Guid(reader.ReadBytes(16));
            SlotId = reader.ReadUInt32();
            Range = new Period(reader);
            RadioId = reader.ReadInt32();

            bool hasRadioAlias = reader.ReadBoolean();
            if (hasRadioAlias)
            {
                RadioAlias = reader.ReadString();
            }

            // Each list is cleared before its wrapper reads, so records from an earlier state are
            // not kept alongside the newly read ones.
            m_radioCalls.Clear();
            SerializableCollection<RadioTrafficResultCallRecord> radioCalls = new SerializableCollection<RadioTrafficResultCallRecord>(m_radioCalls);
            radioCalls.Deserialize(reader);

            m_radioData.Clear();
            SerializableCollection<RadioTrafficResultDataRecord> radioData = new SerializableCollection<RadioTrafficResultDataRecord>(m_radioData);
            radioData.Deserialize(reader);
        }
        #endregion
    }
}
