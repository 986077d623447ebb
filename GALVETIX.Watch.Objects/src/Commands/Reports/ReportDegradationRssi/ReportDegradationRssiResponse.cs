/*
 * Response carrying DegradationRssiResultRecord rows and an IsItemsLimitExceeded flag. OnSerialize
 * writes the rows through a SerializableCollection wrapper and then the flag, and OnDeserialize
 * reads the same two parts in that order.
 */
using GALVETIX.Shared.Common;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi
{
    /// <summary>
    /// Ответ на запрос рапорта ReportDegradationRssiRequest
    /// </summary>
    public class ReportDegradationRssiResponse : ResponseBase
    {
        private List<DegradationRssiResultRecord> m_records = new List<DegradationRssiResultRecord>();

        /// <summary>
        /// Список записей рапорта необработанный.
        /// </summary>
        public List<DegradationRssiResultRecord> Records
        {
            get => m_records;
            set => m_records = value;
        }

        public bool IsItemsLimitExceeded { get; set; }

        #region Public methods

        #region Implementation of ISerializable<in BinaryWriter>

        protected override void OnSerialize(BinaryWriter writer)
        {
            SerializableCollection<DegradationRssiResultRecord> records = new SerializableCollection<DegradationRssiResultRecord>(Records);
            records.Serialize(writer);
            // The flag comes after the list, so a reader must consume the whole collection before
            // reaching it.
            writer.Write(IsItemsLimitExceeded);
        }

        #endregion

        #region Implementation of IDeserializable<in BinaryReader>

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A fresh list replaces Records before reading, so a list a caller took from Records
            // earlier does not receive the new rows.
            Records = new List<DegradationRssiResultRecord>();
            SerializableCollection<DegradationRssiResultRecord> records = new SerializableCollection<DegradationRssiResultRecord>(Records);
            records.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }

        #endregion

        #endregion
    }
}
