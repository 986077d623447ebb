/*
 * Response carrying IncidentRecord items and an IsItemsLimitExceeded flag. OnSerialize writes the
 * items through a SerializableCollection and then the flag. OnDeserialize assigns a new list
 * through the Items setter, reads into it, then reads the flag.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.IM;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportIncidents
{
    /// <summary>
    /// Ответ на запрос рапорта ReportIncidentsRequest.
    /// </summary>
    public class ReporIncidentsResponse : ResponseBase
    {
        private List<IncidentRecord> m_items = new List<IncidentRecord>();

        /// <summary>
        /// Коллекция объектов содержащих информацию для рапорта Инцидентов.
        /// </summary>
        public List<IncidentRecord> Items
        {
            get { return m_items; }
            set
            {
                // Assigning null never stores null; it empties the current list instead. If a
                // caller assigned that list earlier, their list is emptied too, since this is the
                // same object.
                if (value == null)
                {
                    m_items.Clear();
                    return;
                }
                m_items = value;
            }
        }

        public bool IsItemsLimitExceeded { get; set; }

        #region Public methods

        #region Implementation of ISerializable<in BinaryWriter>

        protected override void OnSerialize(BinaryWriter writer)
        {
            SerializableCollection<IncidentRecord> list =
                new SerializableCollection<IncidentRecord>(Items);
            list.Serialize(writer);
            writer.Write(IsItemsLimitExceeded);
        }

        #endregion

        #region Implementation of IDeserializable<in BinaryReader>

        protected override void OnDeserialize(BinaryReader reader)
        {
            // The new list is not null, so the setter just swaps it in and earlier references keep
            // their old contents.
            Items = new List<IncidentRecord>();
            SerializableCollection<IncidentRecord> list =
                new SerializableCollection<IncidentRecord>(Items);
            list.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }

        #endregion

        #endregion
    }
}
