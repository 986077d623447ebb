/*
 * Response holding RSSINoiseRecord rows and an IsItemsLimitExceeded flag. The rows go out through
 * a SerializableCollection followed by the flag, and OnDeserialize reads the same two parts back
 * in that order.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportRSSINoise
{
    /// <summary>
    /// Ответ на запрос рапорта ReportRSSINoiseRequest.
    /// </summary>
    public class ReportRSSINoiseResponse : ResponseBase
    {
        private List<RSSINoiseRecord> m_radioStatusRecords = new List<RSSINoiseRecord>();

        /// <summary>
        /// Коллекция объектов содержащих информацию выходных данных рапорта.
        /// </summary>
        public List<RSSINoiseRecord> RadioStatusRecords
        {
            get { return m_radioStatusRecords; }
            // Unlike the incidents response, this setter stores whatever it receives, including
            // null.
            set { m_radioStatusRecords = value; }
        }

        public bool IsItemsLimitExceeded { get; set; }

        #region Public methods

        #region Implementation of ISerializable<in BinaryWriter>

        protected override void OnSerialize(BinaryWriter writer)
        {
            SerializableCollection<RSSINoiseRecord> records =
                new SerializableCollection<RSSINoiseRecord>(RadioStatusRecords);
            records.Serialize(writer);
            writer.Write(IsItemsLimitExceeded);
        }

        #endregion

        #region Implementation of IDeserializable<in BinaryReader>

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Deserializing replaces the list object, so a list taken earlier from
            // RadioStatusRecords keeps its old rows and does not see the new ones.
            RadioStatusRecords = new List<RSSINoiseRecord>();
            SerializableCollection<RSSINoiseRecord> records =
                new SerializableCollection<RSSINoiseRecord>(RadioStatusRecords);
            records.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }

        #endregion

        #endregion
    }
}
