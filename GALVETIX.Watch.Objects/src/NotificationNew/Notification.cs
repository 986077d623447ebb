/*
 * Describes one sent notification and writes and reads it as binary data. It holds ids, the
 * preset, caption, text, creation time and per-recipient NotificationRecord entries. Serialize and
 * Deserialize must stay in step field for field, and the optional parts (the preset and the
 * change-log id) are preceded by a bool presence flag. GetRecipientsStr builds a comma-separated
 * recipient summary from Records. IncidentGuid and IncidentChangeLog are not part of the binary
 * form.
 */
using GALVETIX.Common.Collections;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace GALVETIX.Watch.Objects.NotificationNew
{
    /// <summary>
    /// Запись о созданном уведомлении
    /// </summary>
    public class Notification : ISerializableObject
    {
        /// <summary>
        /// Guid инцидента
        /// </summary>
        public Guid IncidentGuid { get; set; } = new Guid();

        /// <summary>
        /// Id события состояния
        /// </summary>
		public int? IncidentChangeLogId { get; set; } = null;

		/// <summary>
		/// Состояние инцидента
		/// </summary>
		public IncidentChangeLogRecord IncidentChangeLog { get => _mIncidentChangeLog; set => _mIncidentChangeLog = value; }
		private IncidentChangeLogRecord _mIncidentChangeLog;

		/// <summary>
		/// Id уведомления
		/// </summary>
		public int Id { get => m_id; set => m_id = value; }
        private int m_id;

        /// <summary>
        /// Guid уведомления
        /// </summary>
        public Guid Guid { get => m_guid; set { if (value != m_guid) { m_guid = value; } } }
        /// <summary>
        /// new Guid() is Guid.Empty until a value is set.
        /// </summary>
        private Guid m_guid = new Guid();

        /// <summary>
        /// Guid рассылки
        /// </summary>
        public Guid PresetId { get; set; }

        /// <summary>
        /// Рассылка
        /// </summary>
        public Preset Preset { get => m_preset; set => m_preset = value; }
        private Preset m_preset;

        /// <summary>
        /// Заголовок
        /// </summary>
        public string Caption { get => m_caption; set => m_caption = value; }
        private string m_caption;

        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string TextMessage { get => m_textMessage; set => m_textMessage = value; }
        private string m_textMessage;

        /// <summary>
        /// Дата и время создания
        /// </summary>
        public DateTimeEx CreationDateTime { get => m_creationDateTime; set => m_creationDateTime = value; }
        private DateTimeEx m_creationDateTime;

        /// <summary>
        /// Записи уведомлений
        /// </summary>
        public ObservableCollection<NotificationRecord> Records { get => m_records; set => m_records = value; }
        private ObservableCollection<NotificationRecord> m_records;

        /// <summary>
        /// Records starts empty here and in the full constructor; the reader constructor gets it
        /// from Deserialize.
        /// </summary>
        public Notification()
        {
            Records = new ObservableCollection<NotificationRecord>();
        }

        public Notification(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public Notification(int id, Guid guid, Guid presetId, string caption, string textMessage, 
            DateTimeEx creationDateTime, int? incidentChangeLogId)
        {
            Records = new ObservableCollection<NotificationRecord>();
            Id = id;
            IncidentChangeLogId = incidentChangeLogId;
            PresetId = presetId;
            Caption = caption;
            TextMessage = textMessage;
            CreationDateTime = creationDateTime;
            Guid = guid;
        }


        /// <summary>
        /// Получить строку с перечислением получателей уведомления
        /// </summary>
        /// <returns></returns>
        public string GetRecipientsStr()
        {
            string result = "";
            // Adds each distinct non-blank UserLogin once, each followed by ", "; for example,
            // logins a, a, b give "a, b, ".
            result = Records.Where(el => !string.IsNullOrWhiteSpace(el.UserLogin)).GroupBy(el => el.UserLogin)
                .Aggregate(result, (current, account) => current + account.Key + ", ");

            // SNMP recipients are named once, however many Snmp records there are.
            if (Records.Exists(el=>el.NotificationChanel == NotificationChanel.Snmp))
            {
                result += "Snmp, ";
            }

            // ListEmail records are not deduplicated: two records with the same Email list it
            // twice.
            foreach (NotificationRecord record in Records.Where(el => el.NotificationChanel == NotificationChanel.ListEmail))
            {
                result += record.Email + ", ";
            }

            // Every piece appended ends with ", ", so fewer than two characters means nothing was
            // added.
            if (result.Length < 2)
            {
                return string.Empty;
            }

            // Drops the trailing ", "; for example, login a, one Snmp record and email x@y give
            // "a, Snmp, x@y".
            return result.Substring(0, result.Length - 2);
        }

        /// <summary>
        /// Сериализация
        /// </summary>
        /// <param name="writer">BinaryWriter</param>
        public void Serialize(BinaryWriter writer)
        {
            // Caption and TextMessage must not be null, since BinaryWriter.Write(string) throws on
            // null; the Guids are written as strings.
            writer.Write(Id);
            writer.Write(Guid.ToString());
            writer.Write(Caption);
            writer.Write(TextMessage);
            writer.Write(PresetId.ToString());
            writer.Write(CreationDateTime);

            //Сериализовать рассылку
            writer.Write(Preset != null);
            // The flag written just before tells Deserialize whether a Preset follows.
            Preset?.Serialize(writer);

			//Id события состояния
			writer.Write(IncidentChangeLogId != null);
			if(IncidentChangeLogId != null)
			{
				writer.Write(IncidentChangeLogId.Value);
			}

			//Сериализовать записи
			SerializableCollection<NotificationRecord> records = new SerializableCollection<NotificationRecord>(Records);
            // Records come last, after the optional parts, matching the read order in Deserialize.
            records.Serialize(writer);
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        /// <param name="reader">BinaryReader</param>
        public void Deserialize(BinaryReader reader)
        {
            // Reads in the order Serialize writes; the Guid strings are parsed back with new
            // Guid(string).
            Id = reader.ReadInt32();
            Guid = new Guid(reader.ReadString());
            Caption = reader.ReadString();
            TextMessage = reader.ReadString();
            PresetId = new Guid(reader.ReadString());
            CreationDateTime = reader.ReadDateTimeEx(false);

            //Десериализовать рассылку
            if (reader.ReadBoolean())
                Preset = new Preset(reader);

			//id события состояния
			if (reader.ReadBoolean())
			{
				// When the flag is false, IncidentChangeLogId keeps whatever value it had before
				// this call.
				IncidentChangeLogId = reader.ReadInt32();
			}

			//Десериализовать записи
			if (Records != null)
                Records?.Clear();
            else
                Records = new ObservableCollection<NotificationRecord>();

            // An existing Records collection is cleared above rather than replaced, so code
            // holding that collection keeps the same instance.
            SerializableCollection<NotificationRecord> records = new SerializableCollection<NotificationRecord>(Records);
            records.Deserialize(reader);
        }

    }
}
