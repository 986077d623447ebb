/*
 * Response holding status events in an ObservableCollection plus an IsItemsLimitExceeded flag.
 * Writing puts out an Int32 count, each event's own serialized form, then the flag. Reading takes
 * the count, builds each event with StatusEvent.GenerateFromBinary, and reads the flag last.
 */
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace GALVETIX.Watch.Objects.Commands.Reports.StatusEvents
{
    /// <summary>
    /// Ответ на запрос рапорта ReportStatusEventRequest.
    /// </summary>
    public class ReportStatusEventResponse : ResponseBase
    {
        private ObservableCollection<StatusEvent> m_items = new ObservableCollection<StatusEvent>();

        /// <summary>
        /// Коллекция события статусов
        /// </summary>
        public ObservableCollection<StatusEvent> Items
        {
            get { return m_items; }
            set
            {
                // Null empties the current collection instead of being stored, so this setter
                // never leaves Items null.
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
            // The count comes from the same collection the loop walks, so it matches the number of
            // events written.
            writer.Write(m_items.Count);
            foreach (StatusEvent message in Items)
            {
                message.Serialize(writer);
            }
            writer.Write(IsItemsLimitExceeded);
        }

        #endregion

        #region Implementation of IDeserializable<in BinaryReader>

        protected override void OnDeserialize(BinaryReader reader)
        {
            // The field is replaced directly, bypassing the setter, so handlers subscribed to the
            // old collection's CollectionChanged see none of the events read here.
            m_items = new ObservableCollection<StatusEvent>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                m_items.Add(StatusEvent.GenerateFromBinary(reader));
            }
            IsItemsLimitExceeded = reader.ReadBoolean();
        }

        #endregion

        #endregion
    }
}
