/*
 * Holds one change to an incident, or its creation, as old/new pairs for owner login, category,
 * subcategory, status, priority and two SLA success flags, along with comment text, the author's
 * login and an optional notification. A record is built either from stored values through the full
 * constructor or by comparing two IncidentRecord instances, where only the fields that differ are
 * filled and the rest stay null. Serialize and Deserialize walk the same fixed field order over
 * binary streams, turning nulls into marker values and back. The old/new pair setters raise
 * PropertyChanged only when the stored value really changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.NotificationNew;

namespace GALVETIX.Watch.Objects.IM
{
    //! Объект изменения инцидента
    public class IncidentChangeLogRecord : ISerializableObject, INotifyPropertyChanged
    {
        #region Поля

        //! идентификатор в таблице
        private int m_id;

        //! Создание ли.
        private bool m_creation;

        //! Идентификатор объекта изменяющегося инцидента.
        private int m_incidentId;

        //! логин пользователя, кем вызвано изменение или комментирование.
        private string m_UserLogin;

        //! Логин старого владельца
        private string m_OldOwnerUserLogin;

        //! Старая категория.
        private IncidentCategory? m_oldCategory;

        //! Старая подкатегория.
        private IncidentSubCategory? m_oldSubCategory;

        //! Старый приоритет
        private IncidentPriority? m_oldPriority;

        //! Старый статус.
        private IncidentStatus? m_oldStatus;

        //! Логин нового владельца
        private string m_NewOwnerUserLogin;

        //! Новая категория.
        private IncidentCategory? m_newCategory;

        //! Новая подкатегория.
        private IncidentSubCategory? m_newSubCategory;

        //! Новый приоритет
        private IncidentPriority? m_newPriority;

        //! Новый статус.
        private IncidentStatus? m_newStatus;

        //! Признак успешного reaction SLA
        private bool? m_oldIsSuccessSlaReaction;
        
        //! Признак успешного reaction SLA
        private bool? m_newIsSuccessSlaReaction;
        
        //! Признак успешного Close SLA
        private bool? m_oldIsSuccessSlaClose;
                
        //! Признак успешного Close SLA
        private bool? m_newIsSuccessSlaClose;

        //! Текст
        private string m_text;

        //! Момент когда зарегистрирована информация об изменении.
        private DateTimeEx m_creationDateTime;

        /// <summary>
        /// Kept only in memory: neither Serialize nor Deserialize touches it, so a record read from
        /// a stream has it false.
        /// </summary>
        private bool m_isDeleted;

        /// <summary>
        /// Filled by the comparing constructor or by Deserialize; it is serialized after a presence
        /// flag.
        /// </summary>
        private Notification m_notification;
        #endregion

        #region Свойства

        //! Идентификатор в таблице
        public int Id { get => m_id; set => m_id = value; }

        //! Создание ли.
        public bool Creation { get => m_creation; set => m_creation = value; }

        //! Идентификатор объекта изменяющегося инцидента.
        public int IncidentId { get => m_incidentId; set => m_incidentId = value; }

        //! Логин пользователя, кем вызвано изменение или комментирование.
        public string UserLogin { get => m_UserLogin; set => m_UserLogin = value; }

        /// <summary>
        /// The setter raises PropertyChanged, named through CallerMemberName, only when the new
        /// value differs, so assigning the same login twice is silent. Every other old/new pair
        /// below follows the same pattern.
        /// </summary>
        public string OldOwnerUserLogin
        {
            get => m_OldOwnerUserLogin;
            set
            {
                if (value != m_OldOwnerUserLogin)
                {
                    m_OldOwnerUserLogin = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Null means this record carries no category change. Serialize writes null as 0, and
        /// Deserialize turns a read 0 back into null.
        /// </summary>
        public IncidentCategory? OldCategory
        {
            get => m_oldCategory;
            set
            {
                if (value != m_oldCategory)
                {
                    m_oldCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        public IncidentSubCategory? OldSubCategory
        {
            get => m_oldSubCategory;
            set
            {
                if (value != m_oldSubCategory)
                {
                    m_oldSubCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Unlike category, subcategory and status, a null priority is written as Int32.MaxValue
        /// rather than 0.
        /// </summary>
        public IncidentPriority? OldPriority
        {
            get => m_oldPriority;
            set
            {
                if (value != m_oldPriority)
                {
                    m_oldPriority = value;
                    OnPropertyChanged();
                }
            }
        }

        public IncidentStatus? OldStatus
        {
            get => m_oldStatus;
            set
            {
                if (value != m_oldStatus)
                {
                    m_oldStatus = value;
                    OnPropertyChanged();
                }
            }
        }

        public string NewOwnerUserLogin
        {
            get => m_NewOwnerUserLogin;
            set
            {
                if (value != m_NewOwnerUserLogin)
                {
                    m_NewOwnerUserLogin = value;
                    OnPropertyChanged();
                }
            }
        }

        public IncidentCategory? NewCategory
        {
            get => m_newCategory;
            set
            {
                if (value != m_newCategory)
                {
                    m_newCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        public IncidentSubCategory? NewSubCategory
        {
            get => m_newSubCategory;
            set
            {
                if (value != m_newSubCategory)
                {
                    m_newSubCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        public IncidentPriority? NewPriority
        {
            get => m_newPriority;
            set
            {
                if (value != m_newPriority)
                {
                    m_newPriority = value;
                    OnPropertyChanged();
                }
            }
        }

        public IncidentStatus? NewStatus
        {
            get => m_newStatus;
            set
            {
                if (value != m_newStatus)
                {
                    m_newStatus = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Tri-state flag: null means no change was recorded. On the wire null is 0, true is 1 and
        /// false is 2.
        /// </summary>
        public bool? OldIsSuccessSlaReaction
        {
            get => m_oldIsSuccessSlaReaction;
            set
            {
                if (value != m_oldIsSuccessSlaReaction)
                {
                    m_oldIsSuccessSlaReaction = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool? NewIsSuccessSlaReaction
        {
            get => m_newIsSuccessSlaReaction;
            set
            {
                if (value != m_newIsSuccessSlaReaction)
                {
                    m_newIsSuccessSlaReaction = value;
                    OnPropertyChanged();
                }
            }
        }
        
        
        public bool? OldIsSuccessSlaClose
        {
            get => m_oldIsSuccessSlaClose;
            set
            {
                if (value != m_oldIsSuccessSlaClose)
                {
                    m_oldIsSuccessSlaClose = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool? NewIsSuccessSlaClose
        {
            get => m_newIsSuccessSlaClose;
            set
            {
                if (value != m_newIsSuccessSlaClose)
                {
                    m_newIsSuccessSlaClose = value;
                    OnPropertyChanged();
                }
            }
        }

        //! Текст
        public string CommentText { get => m_text; set => m_text = value; }

        //! Момент когда зарегистрирована информация об изменении.
        public DateTimeEx CreationDateTime { get => m_creationDateTime; set => m_creationDateTime = value; }

        /// <summary>
        /// Set only through the full constructor's optional argument or this setter.
        /// </summary>
        public bool IsDeleted { get => m_isDeleted; set => m_isDeleted = value; }

        #endregion

        /// <summary>
        /// Plain property with no change notification, unlike the old/new pairs.
        /// </summary>
        public Notification Notification { get => m_notification; set => m_notification = value; }

        #region Публичные методы

        //! Конструктор
        /*!
          \param id идентификатор записи в таблице
          \param loginUser логин пользователя, кем вызвано комментирование или изменение.
          \param idIncident идентификатор инцидента.
          \param creationDateTime Момент когда была создана запись
          \param oldOwnerUserLoginLogin - логин старого владельца
          \param newOwnerUserLoginLogin - логин нового владельца
          \param oldCategory старый тип 
          \param newCategory новый тип 
          \param oldSubCategory старый тип 
          \param newSubCategory новый тип 
          \param oldStatus старый статус
          \param newStatus новый статус
          \param oldPriority старый приоритет
          \param newPriority новый приоритет
          \param commentText Текст
        */
        public IncidentChangeLogRecord(int id, string loginUser, int idIncident, DateTimeEx creationDateTime,
            string oldOwnerUserLoginLogin, string newOwnerUserLoginLogin,
            IncidentCategory? oldCategory, IncidentCategory? newCategory, IncidentSubCategory? oldSubCategory, IncidentSubCategory? newSubCategory,
            IncidentStatus? oldStatus, IncidentStatus? newStatus,
            bool? oldIsSuccessSlaReaction, bool? newIsSuccessSlaReaction,
            bool? oldIsSuccessSlaClose, bool? newIsSuccessSlaClose,
            IncidentPriority? oldPriority, IncidentPriority? newPriority,
            string commentText, bool isDeleted = false)
        {
            // Assignments go through the properties, but no handler can be attached yet, so
            // PropertyChanged is null and nothing is raised. Creation and Notification keep their
            // defaults here.
            Id = id;
            UserLogin = loginUser;
            IncidentId = idIncident;
            CreationDateTime = creationDateTime;
            OldOwnerUserLogin = oldOwnerUserLoginLogin;
            NewOwnerUserLogin = newOwnerUserLoginLogin;
            OldCategory = oldCategory;
            NewCategory = newCategory;
            OldSubCategory = oldSubCategory;
            NewSubCategory = newSubCategory;
            OldStatus = oldStatus;
            NewStatus = newStatus;
            OldPriority = oldPriority;
            NewPriority = newPriority;
            OldIsSuccessSlaReaction = oldIsSuccessSlaReaction;
            NewIsSuccessSlaReaction = newIsSuccessSlaReaction;
            OldIsSuccessSlaClose = oldIsSuccessSlaClose;
            NewIsSuccessSlaClose = newIsSuccessSlaClose;
            CommentText = commentText;
            IsDeleted = isDeleted;
        }


        //! Простой констуктор для отслеживания изменений и коментариев по Инцидент
        /*
          \param oldIncident - старый инцидент для отслеживания
          \param newIncident - новый инцидент для отслеживания.
          \param comment - комментарий для описания
          \param userLogin - пользователь сделавший изменения
        */
        public IncidentChangeLogRecord(IncidentRecord oldIncident, IncidentRecord newIncident, string comment,
            string userLogin, Notification notification = null)
        {
            // Casting both to object forces a reference comparison that ignores any == overload on
            // IncidentRecord. Creation is true only when the same instance is passed twice. In
            // that case every comparison below finds equal values, so all old/new pairs stay null.
            Creation = (object)oldIncident == (object)newIncident;
            UserLogin = userLogin;
            // The incident id comes from the old instance. Id and CreationDateTime are not
            // assigned here, so they are left for the caller or storage to supply.
            IncidentId = oldIncident.Id;
            CommentText = comment;
            Notification = notification;

            // Each pair is copied only when the two incidents differ on that field. For example, a
            // status that moved from A to B gives OldStatus=A and NewStatus=B, while an unchanged
            // priority leaves both priority properties null.
            if (oldIncident.LoginOwnerUser != newIncident.LoginOwnerUser)
            {
                OldOwnerUserLogin = oldIncident.LoginOwnerUser;
                NewOwnerUserLogin = newIncident.LoginOwnerUser;
            }
            if (oldIncident.Category != newIncident.Category)
            {
                OldCategory = oldIncident.Category;
                NewCategory = newIncident.Category;
            }
            if (oldIncident.SubCategory != newIncident.SubCategory)
            {
                OldSubCategory = oldIncident.SubCategory;
                NewSubCategory = newIncident.SubCategory;
            }
            if (oldIncident.Status != newIncident.Status)
            {
                OldStatus = oldIncident.Status;
                NewStatus = newIncident.Status;
            }
            if (oldIncident.Priority != newIncident.Priority)
            {
                OldPriority = oldIncident.Priority;
                NewPriority = newIncident.Priority;
            }
            // The SLA flags follow the same rule, so a flag that stayed equal leaves both
            // properties null, which is written as 0 rather than as true or false.
            if (oldIncident.IsSuccessSlaReaction != newIncident.IsSuccessSlaReaction)
            {
                OldIsSuccessSlaReaction = oldIncident.IsSuccessSlaReaction;
                NewIsSuccessSlaReaction = newIncident.IsSuccessSlaReaction;
            }
            if (oldIncident.IsSuccessSlaClose != newIncident.IsSuccessSlaClose)
            {
                OldIsSuccessSlaClose = oldIncident.IsSuccessSlaClose;
                NewIsSuccessSlaClose = newIncident.IsSuccessSlaClose;
            }
        }
        #region ISerializableObject
        /// <summary>
        /// The reader must be positioned at the start of a record produced by Serialize, because
        /// fields are read back in that exact order.
        /// </summary>
        public IncidentChangeLogRecord(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Leaves every field at its default, for callers that fill properties or call Deserialize
        /// afterwards.
        /// </summary>
        public IncidentChangeLogRecord()
        {
        }

        //! Сериализация
        /*
          \param writer - сериализатор
        */
        public void Serialize(BinaryWriter writer)
        {
            // The write order here must match Deserialize field for field. No length or version is
            // written, so inserting, removing or reordering a field makes older streams read the
            // wrong values. The comment text comes right after the creation time, not where the
            // constructors place it.
            writer.Write(m_id);
            // A null string is written as empty, so after a round trip a null login comes back as
            // "" rather than null.
            writer.Write(m_UserLogin ?? "");
            writer.Write(m_incidentId);
            writer.Write(m_creationDateTime);
            writer.Write(m_text ?? "");
            writer.Write(m_OldOwnerUserLogin ?? "");
            writer.Write(m_NewOwnerUserLogin ?? "");
            // Nullable enums are written as their int value, with 0 standing for null.
            writer.Write(m_oldCategory.HasValue ? (int)m_oldCategory : 0);
            writer.Write(m_newCategory.HasValue ? (int)m_newCategory : 0);
            writer.Write(m_oldSubCategory.HasValue ? (int)m_oldSubCategory : 0);
            writer.Write(m_newSubCategory.HasValue ? (int)m_newSubCategory : 0);
            writer.Write(m_oldStatus.HasValue ? (int)m_oldStatus : 0);
            writer.Write(m_newStatus.HasValue ? (int)m_newStatus : 0);
            // Int32.MaxValue is the null marker for priority, so a priority whose numeric value is
            // 0 is kept as a value.
            writer.Write(m_oldPriority.HasValue ? (int)m_oldPriority : Int32.MaxValue);
            writer.Write(m_newPriority.HasValue ? (int)m_newPriority : Int32.MaxValue);
            // Nested conditional: null writes 0, true writes 1 and false writes 2. For example, a
            // false flag writes 2, and on reading tmp==1 is false, so it comes back as false.
            writer.Write(m_oldIsSuccessSlaReaction.HasValue ? m_oldIsSuccessSlaReaction.Value ? 1 : 2 : 0);
            writer.Write(m_newIsSuccessSlaReaction.HasValue ? m_newIsSuccessSlaReaction.Value ? 1 : 2 : 0);
            writer.Write(m_oldIsSuccessSlaClose.HasValue ? m_oldIsSuccessSlaClose.Value ? 1 : 2 : 0);
            writer.Write(m_newIsSuccessSlaClose.HasValue ? m_newIsSuccessSlaClose.Value ? 1 : 2 : 0);
            // The boolean presence flag is written first so the reader knows whether a
            // Notification body follows. Without it, an absent notification could not be told
            // apart from the next bytes.
            writer.Write(m_notification!=null);
            m_notification?.Serialize(writer);
        }

        //! Де сериализация 
        /*
          \param reader - де сериализатор
        */
        public void Deserialize(BinaryReader reader)
        {
            // Strings and ints are assigned through properties, so OldOwnerUserLogin and
            // NewOwnerUserLogin raise PropertyChanged if a handler is attached and the value
            // changes. The enum and flag fields below are set directly on backing fields and raise
            // nothing.
            Id = reader.ReadInt32();
            UserLogin = reader.ReadString();
            IncidentId = reader.ReadInt32();
            // Must read the same layout that writer.Write(m_creationDateTime) produced in
            // Serialize.
            CreationDateTime = reader.ReadDateTimeEx(false);
            CommentText = reader.ReadString();
            OldOwnerUserLogin = reader.ReadString();
            NewOwnerUserLogin = reader.ReadString();
            int tmp;
            tmp = reader.ReadInt32();
            // A read 0 becomes null, and any other value is cast to the enum as is, with no range
            // check.
            m_oldCategory = tmp == 0 ? ((IncidentCategory?)null) : (IncidentCategory)tmp;
            tmp = reader.ReadInt32();
            m_newCategory = tmp == 0 ? ((IncidentCategory?)null) : (IncidentCategory)tmp;
            tmp = reader.ReadInt32();
            m_oldSubCategory = tmp == 0 ? ((IncidentSubCategory?)null) : (IncidentSubCategory)tmp;
            tmp = reader.ReadInt32();
            m_newSubCategory = tmp == 0 ? ((IncidentSubCategory?)null) : (IncidentSubCategory)tmp;
            tmp = reader.ReadInt32();
            m_oldStatus = tmp == 0 ? ((IncidentStatus?)null) : (IncidentStatus)tmp;
            tmp = reader.ReadInt32();
            m_newStatus = tmp == 0 ? ((IncidentStatus?)null) : (IncidentStatus)tmp;
            tmp = reader.ReadInt32();
            // Only the Int32.MaxValue marker maps back to null here. A 0 is kept as a real
            // priority.
            m_oldPriority = tmp == Int32.MaxValue ? ((IncidentPriority?)null) : (IncidentPriority)tmp;
            tmp = reader.ReadInt32();
            m_newPriority = tmp == Int32.MaxValue ? ((IncidentPriority?)null) : (IncidentPriority)tmp;
            tmp = reader.ReadInt32();
            // 0 gives null and 1 gives true. Any other value, including the 2 written for false,
            // gives false.
            m_oldIsSuccessSlaReaction = tmp == 0 ? ((bool?)null) : tmp==1;
            tmp = reader.ReadInt32();
            m_newIsSuccessSlaReaction = tmp == 0 ? ((bool?)null) : tmp==1;
            tmp = reader.ReadInt32();
            m_oldIsSuccessSlaClose = tmp == 0 ? ((bool?)null) : tmp==1;
            tmp = reader.ReadInt32();
            m_newIsSuccessSlaClose = tmp == 0 ? ((bool?)null) : tmp==1;
            // When the flag is false, m_notification is not touched. A fresh instance keeps null,
            // but calling Deserialize again on a reused instance keeps its earlier notification.
            var hasNotification = reader.ReadBoolean();
            if (hasNotification)
            {
                m_notification = new Notification(reader);
            }
        }
        #endregion

        /// <summary>
        /// Raised only by the old/new pair setters and the owner-login setters reached through
        /// Deserialize, never by Id, UserLogin, CommentText or the other plain properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name. For example, a call from the
        /// NewStatus setter sends "NewStatus" to listeners.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
