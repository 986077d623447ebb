/*
 * Holds the delivery record for one recipient of a notification. It stores the channel, user
 * login, device UID, addresses, send and confirmation times, success flag, error text and,
 * optionally, the incident and its change-log record. Serialize writes the fixed fields first,
 * then each nullable or optional part behind a bool presence flag, and Deserialize reads them back
 * in the same order. Null strings are written as empty strings, so after a round trip they come
 * back as "" rather than null. TimeToResubmit is not part of the binary form.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM;
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.NotificationNew
{
    /// <summary>
    /// Запись уведомления
    /// </summary>
    public class NotificationRecord : ISerializableObject
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get => m_id; set => m_id = value; }
        private int m_id;

        /// <summary>
        /// Флаг обозначающий, является ли данный элемент новым (не загруженным из базы)
        /// </summary>
        public bool IsNew { get; set; } = true;

        /// <summary>
        /// Guid уведомления
        /// </summary>
        public Guid NotificationGuid { get => m_notificationGuid; set => m_notificationGuid = value; }
        /// <summary>
        /// Starts as Guid.Empty.
        /// </summary>
        private Guid m_notificationGuid = new Guid();

        /// <summary>
        /// Guid уведомления (в верхнем регистре)
        /// </summary>
        public string NotificationGuidStr
        {
            // Uppercases the default hyphenated form, so hex letters a to f become A to F.
            get { return NotificationGuid.ToString().ToUpper(); }
        }

        /// <summary>
        /// Дата и время отправки
        /// </summary>
        public DateTimeEx? DepartureDatetime { get => m_departureDatetime; set => m_departureDatetime = value; }
        private DateTimeEx? m_departureDatetime;

        /// <summary>
        /// Дата и время подтверждения
        /// </summary>
        public DateTimeEx? ConfirmationDatetime { get => m_confirmationDatetime; set => m_confirmationDatetime = value; }
        private DateTimeEx? m_confirmationDatetime;


        /// <summary>
        /// Успешность отправки
        /// </summary>
        public bool SuccessfulSending { get => m_successfulSending; set => m_successfulSending = value; }
        private bool m_successfulSending;

        /// <summary>
        /// Локальный канал
        /// </summary>
        public NotificationChanel NotificationChanel { get => m_notificationChanel; set => m_notificationChanel = value; }
        private NotificationChanel m_notificationChanel;

        /// <summary>
        /// Логин пользователя
        /// </summary>
        public string UserLogin { get => m_userLogin; set => m_userLogin = value; }
        private string m_userLogin;

        /// <summary>
        /// Uid устройства
        /// </summary>
        public string DeviceUID { get => m_deviceUID; set => m_deviceUID = value; }
        private string m_deviceUID;

        /// <summary>
        /// Почта получателя
        /// </summary>
        public string Email { get => m_email; set => m_email = value; }
        private string m_email;

        /// <summary>
        /// Почта подтверждения
        /// </summary>
        public string ConfirmationEmail { get => m_confirmationEmail; set => m_confirmationEmail = value; }
        private string m_confirmationEmail;

        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Интервал времени через который отправиться сообщение повторно (если подтверждения не было получено).
        /// </summary>
        public TimeSpan TimeToResubmit
        {
            get { return m_timeToResubmit; }
            set { m_timeToResubmit = value; }
        }
        /// <summary>
        /// A new record waits 30 seconds by default; neither constructor nor Deserialize changes
        /// it, so records read from a stream always have 30 seconds.
        /// </summary>
        private TimeSpan m_timeToResubmit = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Тектс ошибки (может быть пустым - "null")
        /// </summary>
        public string ErrorText { get => m_errorText; set => m_errorText = value; }
        private string m_errorText;

        /// <summary>
        /// Промежуток времени между отправкой уведомления и подтверждением.
        /// </summary>
        public TimeSpan? ConfirmationTimeSpan { get => m_confirmationTime; set => m_confirmationTime = value; }
        private TimeSpan? m_confirmationTime;

        /// <summary>
        /// Инцидент
        /// </summary>
        public IncidentRecord Incident { get; set; }

        /// <summary>
        /// Состояние инцидента
        /// </summary>
        public IncidentChangeLogRecord IncidentChangeLog { get => _mIncidentChangeLog; set => _mIncidentChangeLog = value; }
        private IncidentChangeLogRecord _mIncidentChangeLog;


        /// <summary>
        /// Leaves every field at its default, with IsNew true.
        /// </summary>
        public NotificationRecord() { }


        public NotificationRecord(
            int id,
            Guid notificationGuid,
            DateTimeEx? departureDatetime,
            DateTimeEx? confirmationDatetime,
            bool successfulSending,
            NotificationChanel notificationChanel,
            string userLogin,
            string email,
            string confirmationEmail,
            string errorText,
            string deviceUID)
        {
            // Text, ConfirmationTimeSpan, Incident and IncidentChangeLog are not set here, and
            // IsNew stays true.
            Id = id;
            DepartureDatetime = departureDatetime;
            NotificationChanel = notificationChanel;
            NotificationGuid = notificationGuid;
            ConfirmationDatetime = confirmationDatetime;
            SuccessfulSending = successfulSending;
            UserLogin = userLogin;
            Email = email;
            ConfirmationEmail = confirmationEmail;
            ErrorText = errorText;
            DeviceUID = deviceUID;
        }

        /// <summary>
        /// The reader must be positioned at data written by Serialize.
        /// </summary>
        public NotificationRecord(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public void Serialize(BinaryWriter writer)
        {
            // The fixed-width and string fields come first, in an order that Deserialize repeats
            // exactly.
            writer.Write(Id);
            writer.Write(IsNew);
            writer.Write(NotificationGuid.ToString());
            // The channel is written as its int value, and Deserialize casts the int back to
            // NotificationChanel.
            writer.Write((int)NotificationChanel);
            writer.Write(SuccessfulSending);
            // ?? string.Empty keeps null away from BinaryWriter.Write(string), which rejects null
            // with an exception.
            writer.Write(ErrorText ?? string.Empty);
            writer.Write(UserLogin ?? string.Empty);
            writer.Write(Email ?? string.Empty);
            writer.Write(ConfirmationEmail ?? string.Empty);
            writer.Write(Text ?? string.Empty);
            writer.Write(DeviceUID ?? string.Empty);

            // Each nullable value is preceded by a bool, so the reader knows whether the value
            // follows.
            writer.Write(DepartureDatetime != null);
            if (DepartureDatetime != null) writer.Write(DepartureDatetime.Value);

            writer.Write(ConfirmationDatetime != null);
            if (ConfirmationDatetime != null) writer.Write(ConfirmationDatetime.Value);

            writer.Write(ConfirmationTimeSpan != null);
            // The span is stored as its Ticks count (Int64) and rebuilt with new TimeSpan(ticks);
            // for example, 1.5 s is 15,000,000 ticks.
            if (ConfirmationTimeSpan != null) writer.Write(ConfirmationTimeSpan.Value.Ticks);

            writer.Write(Incident != null);
            // The incident and change-log records write their own data after the flag.
            if (Incident != null) Incident.Serialize(writer);

            writer.Write(IncidentChangeLog != null);
            if (IncidentChangeLog != null) IncidentChangeLog.Serialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            // Reads in the order Serialize writes; any change to one side must be made on the
            // other.
            Id = reader.ReadInt32();
            IsNew = reader.ReadBoolean();
            NotificationGuid = new Guid(reader.ReadString());
            NotificationChanel = (NotificationChanel)reader.ReadInt32();
            SuccessfulSending = reader.ReadBoolean();
            // Strings that were null when written come back as empty strings here.
            ErrorText = reader.ReadString();
            UserLogin = reader.ReadString();
            Email = reader.ReadString();
            ConfirmationEmail = reader.ReadString();
            Text = reader.ReadString();
            DeviceUID = reader.ReadString();

            // A false flag skips the read and leaves the property as it was, which is null on a
            // freshly built record.
            if (reader.ReadBoolean()) DepartureDatetime = reader.ReadDateTimeEx(false);
            if (reader.ReadBoolean()) ConfirmationDatetime = reader.ReadDateTimeEx(false);
            if (reader.ReadBoolean()) ConfirmationTimeSpan = new TimeSpan(reader.ReadInt64());

            // Nested records are read from the same stream by their own reader constructors.
            if (reader.ReadBoolean()) { Incident = new IncidentRecord(reader); }
            if (reader.ReadBoolean()) { IncidentChangeLog = new IncidentChangeLogRecord(reader); }
        }
    }
}
