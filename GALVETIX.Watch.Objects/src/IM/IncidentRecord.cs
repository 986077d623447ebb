/*
 * Holds one incident as an object that views can bind to. Most setters assign only when the new
 * value differs, then raise PropertyChanged through OnPropertyChanged, so listeners hear only
 * about real changes. SLA deadlines are worked out from CreationDateTime plus the reaction and
 * close spans. UpdateSlaSuccess and UpdateSlaRisk compare those deadlines with the current time to
 * fill the nullable success and risk flags. Update merges another record's scalar fields into this
 * one and appends history entries and events it does not yet have. Serialize and Deserialize share
 * one fixed field order.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.NotificationNew;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM
{
    
    public class IncidentRecord : ISerializableObject, INotifyPropertyChanged
    {

        /// <summary>
        /// Shown as IdStr while Id is 0, and also the starting value of m_idStr, so a new record
        /// displays this text until it gets a number.
        /// </summary>
        const string TempId = "TEMP-IM";
        
        public Guid Guid
        {
            get => m_guid;
            set
            {
                // Same pattern as most setters below: assign and notify only when the value really
                // changes, so setting an equal value raises no event.
                if (value != m_guid)
                {
                    m_guid = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public int Id
        {
            get => m_id;
            set
            {
                if (value != m_id)
                {
                    m_id = value;
                    // Keeps IdStr in step with Id: Id 42 gives "IM-00042" (zero-padded to five
                    // digits), and Id 0 brings back TempId. IdStr is set before Id's own
                    // notification, so IdStr listeners hear first.
                    IdStr = value == 0 ? TempId : $"IM-{value:00000}";
                    OnPropertyChanged();
                }
            }
        }

        string m_idStr = TempId;
        
        public string IdStr
        {
            get => m_idStr;
            set
            {
                if (value != m_idStr)
                {
                    m_idStr = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public DateTimeEx CreationDateTime
        {
            get => m_creationDateTime;
            set
            {
                if (value != m_creationDateTime)
                {
                    m_creationDateTime = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public DateTimeEx? EditDateTime
        {
            get => m_editDateTime;
            set
            {
                if (value != m_editDateTime)
                {
                    m_editDateTime = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public DateTimeEx? CloseDateTime
        {
            get => m_closeDateTime;
            set
            {
                if (value != m_closeDateTime)
                {
                    m_closeDateTime = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public string Caption
        {
            get => m_caption;
            set
            {
                if (value != m_caption)
                {
                    m_caption = value;
                    OnPropertyChanged();
                }
            }
        }

        
        /// <summary>
        /// Unlike most properties here, this setter raises no PropertyChanged.
        /// </summary>
        public WatchKey Wid
        {
            get => m_wid;
            set => m_wid = value;
        }
        
        public string LoginOwnerUser
        {
            get => m_loginOwnerUser;
            set
            {
                if (value != m_loginOwnerUser)
                {
                    m_loginOwnerUser = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public IncidentCategory Category
        {
            get => m_category;
            set
            {
                if (value != m_category)
                {
                    m_category = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public IncidentSubCategory SubCategory
        {
            get => m_subCategory;
            set
            {
                if (value != m_subCategory)
                {
                    m_subCategory = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public IncidentPriority Priority
        {
            get => m_priority;
            set
            {
                if (value != m_priority)
                {
                    m_priority = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public IncidentStatus Status
        {
            get => m_status;
            set
            {
                if (value != m_status)
                {
                    m_status = value;
                    OnPropertyChanged();
                }
            }
        }



        /// <summary>
        /// Worked out on every read: creation at 10:00 with a 4-hour reaction span gives 14:00.
        /// Changing either input moves the deadline, but no notification is raised for this
        /// property itself.
        /// </summary>
        public DateTimeEx SlaReactionTime => CreationDateTime.Add(SlaReactionTimeSpan);

        public DateTimeEx SlaCloseTime => CreationDateTime.Add(SlaCloseTimeSpan);

        
        public TimeSpan SlaReactionTimeSpan
        {
            get => m_slaReactionTimeSpan;
            set
            {
                if (value != m_slaReactionTimeSpan)
                {
                    m_slaReactionTimeSpan = value;
                    OnPropertyChanged();
                }
            }
        }

        
        public TimeSpan SlaCloseTimeSpan
        {
            get => m_slaCloseTimeSpan;
            set
            {
                if (value != m_slaCloseTimeSpan)
                {
                    m_slaCloseTimeSpan = value;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Null means not decided yet, true means the deadline was met and false means it was
        /// missed; UpdateSlaSuccess fills it and Serialize stores it as 0, 1 or 2.
        /// </summary>
        public bool? IsSuccessSlaReaction
        {
            get => m_isSuccessSlaReaction;
            set
            {
                if (value != m_isSuccessSlaReaction)
                {
                    m_isSuccessSlaReaction = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public bool? IsSuccessSlaClose
        {
            get => m_isSuccessSlaClose;
            set
            {
                if (value != m_isSuccessSlaClose)
                {
                    m_isSuccessSlaClose = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The risk point sits at 80% of the span, using integer tick arithmetic with the
        /// multiplication done first. A 4-hour span gives 144,000,000,000 × 8 / 10 =
        /// 115,200,000,000 ticks, which is 3 h 12 m, so creation at 10:00 puts the risk point at
        /// 13:12.
        /// </summary>
        public DateTimeEx SlaRiskReactionTime => CreationDateTime.Add(TimeSpan.FromTicks(SlaReactionTimeSpan.Ticks*8/10));
        
        public DateTimeEx SlaRiskCloseTime => CreationDateTime.Add(TimeSpan.FromTicks(SlaCloseTimeSpan.Ticks*8/10));

        
        /// <summary>
        /// Null means no risk judged yet. UpdateSlaRisk sets it, and clears it again once the
        /// matching success flag is decided. These risk flags are not part of the binary form.
        /// </summary>
        public bool? IsRiskSlaReaction
        {
            get => m_isRiskSlaReaction;
            set
            {
                if (value != m_isRiskSlaReaction)
                {
                    m_isRiskSlaReaction = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public bool? IsRiskSlaClose
        {
            get => m_isRiskSlaClose;
            set
            {
                if (value != m_isRiskSlaClose)
                {
                    m_isRiskSlaClose = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsDeleted
        {
            get => m_isDeleted;
            set
            {
                if (value != m_isDeleted)
                {
                    m_isDeleted = value;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Filled only by the long constructor. Serialize writes the Preset objects instead of
        /// these ids, so the ids do not survive a binary round trip.
        /// </summary>
        public Guid? CreationPresetId { get; set; }
        
        public Guid? EditPresetId { get; set; }
        
        public Guid? ClosePresetId { get; set; }
        
        /// <summary>
        /// Serialize reads Rule.Type, so Rule must be set before a record is written; on read, the
        /// rule is looked up from the stored type in DetectionRuleType.MainList.
        /// </summary>
        public DetectionRuleType Rule { get; set; }
        
        public int IncidentType => (int) Rule.Type;
        
        public double ThresholdValue { get; set; }
        
        public TimeSpan PeriodOfEmergence { get; set; }
        
        public int MaxCountEmergence { get; set; }
        
        
        
        /// <summary>
        /// Compares with the static Equals, which handles null and uses SlaRecord's field-by-field
        /// Equals, so assigning an equal copy raises no notification. The preset setters below
        /// follow the same pattern.
        /// </summary>
        public SlaRecord Sla
        {
            get => m_sla;
            set
            {
                if (!Equals(value, m_sla))
                {
                    m_sla = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public Preset CreationPreset
        {
            get => m_creationPreset;
            set
            {
                if (!Equals(value, m_creationPreset))
                {
                    m_creationPreset = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public Preset EditPreset
        {
            get => m_editPreset;
            set
            {
                if (!Equals(value, m_editPreset))
                {
                    m_editPreset = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public Preset ClosePreset
        {
            get => m_closePreset;
            set
            {
                if (!Equals(value, m_closePreset))
                {
                    m_closePreset = value;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Raises no notification. Update appends to these lists in place, and Deserialize clears
        /// Events but replaces History with a new list.
        /// </summary>
        public List<IncidentChangeLogRecord> History
        {
            get => m_history;
            set => m_history = value;
        }
        
        public List<StatusEvent> Events
        {
            get => m_events;
            set => m_events = value;
        }

        /// <summary>
        /// Read-only tick counts of the spans; they hold no state of their own.
        /// </summary>
        public long SlaReactionTimeSpanTicks => SlaReactionTimeSpan.Ticks;

        public long SlaCloseTimeSpanTicks => SlaCloseTimeSpan.Ticks;

        
        public long PeriodOfEmergenceTicks => PeriodOfEmergence.Ticks;

        #region Data

        private Guid m_guid;

        private int m_id;

        private DateTimeEx m_creationDateTime;

        private DateTimeEx? m_editDateTime;

        private DateTimeEx? m_closeDateTime;

        private string m_caption;
        
        private WatchKey m_wid;

        private string m_loginOwnerUser;

        private IncidentCategory m_category;

        private IncidentSubCategory m_subCategory;
        
        private IncidentPriority m_priority;

        private IncidentStatus m_status;
        
        private TimeSpan m_slaReactionTimeSpan;
        
        private TimeSpan m_slaCloseTimeSpan;
        
        private bool? m_isSuccessSlaReaction;

        private bool? m_isSuccessSlaClose;

        private bool? m_isRiskSlaReaction;
        
        private bool? m_isRiskSlaClose;
        
        private bool m_isDeleted;
        
        private SlaRecord m_sla;
        
        private Preset m_creationPreset;
        
        private Preset m_editPreset;
        
        private Preset m_closePreset;
        
        private List<IncidentChangeLogRecord> m_history;

        private List<StatusEvent> m_events;

        #endregion

        #region Constructor

        
        /// <summary>
        /// Every constructor runs this first, so History and Events are never null after
        /// construction and each record starts with a fresh Guid and Status New.
        /// </summary>
        public IncidentRecord()
        {
            History = new List<IncidentChangeLogRecord>();
            Events = new List<StatusEvent>();
            Guid = Guid.NewGuid();
            Status = IncidentStatus.New;
        }

        
        /// <summary>
        /// Chains to this(), so the lists and a random Guid exist first, and the given guid then
        /// replaces that Guid. Setting Id first also builds IdStr. Risk flags, edit and close times
        /// and Preset objects stay at their defaults.
        /// </summary>
        public IncidentRecord(int id, IncidentCategory category, IncidentSubCategory subCategory, IncidentPriority priority, IncidentStatus status, DateTimeEx creationDate, string caption, string loginUser, Guid guid, bool isDeleted, TimeSpan slaReactionTime, TimeSpan slaCloseTime, bool? isSuccessSlaReaction, bool? isSuccessSlaClose, DetectionRuleType rule, double thresholdValue, TimeSpan periodOfEmergence, int maxCountEmergence, Guid? creationPreset, Guid? editPreset, Guid? closePreset, WatchKey wid) : this()
        {
            Id = id;
            LoginOwnerUser = loginUser;
            Category = category;
            Guid = guid;
            SubCategory = subCategory;
            Priority = priority;
            Status = status;
            SlaReactionTimeSpan = slaReactionTime;
            SlaCloseTimeSpan = slaCloseTime;
            CreationDateTime = creationDate;
            Caption = caption;

            IsSuccessSlaReaction = isSuccessSlaReaction;
            IsSuccessSlaClose = isSuccessSlaClose;
            
            CreationPresetId = creationPreset;
            EditPresetId = editPreset;
            ClosePresetId = closePreset;

            Rule = rule;
            ThresholdValue = thresholdValue;
            PeriodOfEmergence = periodOfEmergence;
            MaxCountEmergence = maxCountEmergence;
            Wid = wid;
            IsDeleted = isDeleted;
        }
        
        /// <summary>
        /// Deserialize calls m_events.Clear() and then appends, so Events must already be a list
        /// here; History is replaced inside Deserialize anyway.
        /// </summary>
        public IncidentRecord(System.IO.BinaryReader reader) : this()
        {
            History = new List<IncidentChangeLogRecord>();
            Events = new List<StatusEvent>();
            Deserialize(reader);
        }

        #endregion

        /// <summary>
        /// Decides each success flag at most once and returns true if any flag was assigned in this
        /// call. Worked example: reaction deadline 14:00, now 14:30, flag still null; with status
        /// New the flag becomes false, and with any other status it becomes true.
        /// </summary>
        public bool UpdateSlaSuccess(bool newCloseTime = false)
        {
            bool change = false;
            var dtNow = DateTimeEx.Now;
            // Once a deadline has passed, the status at this moment decides the outcome: reaction
            // counts as met if the incident has left New, and close counts as met only if it is
            // Closed.
            if (IsSuccessSlaReaction == null && SlaReactionTime < dtNow)
            {
                IsSuccessSlaReaction = Status != IncidentStatus.New;
                change = true;
            }
            if (IsSuccessSlaClose == null && SlaCloseTime < dtNow)
            {
                IsSuccessSlaClose = Status == IncidentStatus.Closed;
                change = true;
            }
            // When the caller reports a changed close span, an already decided close flag goes
            // back to null if the new deadline is still ahead, so it will be judged again. A flag
            // set earlier in this same call cannot be reset here, because that needed the deadline
            // to be past.
            if (newCloseTime && IsSuccessSlaClose != null && SlaCloseTime >= dtNow)
            {
                IsSuccessSlaClose = null;
                change = true;
            }
            // Leaving New before the deadline settles reaction as met; reaching Closed settles
            // close as met. This also runs right after the reset above, so a Closed incident gets
            // its close flag back to true at once.
            if (Status != IncidentStatus.New && IsSuccessSlaReaction == null)
            {
                IsSuccessSlaReaction = true;
                change = true;
            }
            if (Status == IncidentStatus.Closed && IsSuccessSlaClose == null)
            {
                IsSuccessSlaClose = true;
                change = true;
            }
            return change;
        }
        
        /// <summary>
        /// Sets a risk flag once when now falls strictly between the 80% point and the deadline:
        /// reaction risk is true while the status is still New, close risk is true while it is not
        /// Closed, and false otherwise. Example: 4-hour span from 10:00, at 13:30 with status New,
        /// IsRiskSlaReaction becomes true; at exactly 14:00 nothing is set. A flag already set is
        /// not judged again while it is non-null.
        /// </summary>
        public bool UpdateSlaRisk()
        {
            bool change = false;
            var dtNow = DateTimeEx.Now;

            if (IsRiskSlaReaction == null && dtNow > SlaRiskReactionTime && dtNow < SlaReactionTime)
            {
                IsRiskSlaReaction = Status == IncidentStatus.New;
                change = true;
            }
            if (IsRiskSlaClose == null && dtNow > SlaRiskCloseTime && dtNow < SlaCloseTime)
            {
                IsRiskSlaClose = Status != IncidentStatus.Closed;
                change = true;
            }
            // Once the success outcome is known, the risk flag no longer applies and is reset;
            // each such reset is a real change, because the flag was non-null.
            if (IsSuccessSlaReaction != null && IsRiskSlaReaction != null)
            {
                IsRiskSlaReaction = null;
                change = true;
            }
            if (IsSuccessSlaClose != null && IsRiskSlaClose != null)
            {
                IsRiskSlaClose = null;
                change = true;
            }

            return change;
        }

        /// <summary>
        /// The non-short-circuit | makes both methods run every time. Risk runs first, so a success
        /// flag decided in this call only clears its risk flag on the next call.
        /// </summary>
        public bool UpdateSla() => UpdateSlaRisk() | UpdateSlaSuccess();

        /// <summary>
        /// Copies the scalar fields through their setters, so only real differences raise
        /// notifications. CreationDateTime, Caption, Guid, IsDeleted, presets, Rule and the edit
        /// and close times are left as they are. History entries are matched by Id and events by
        /// Guid; only missing keys are appended and existing entries are not replaced.
        /// </summary>
        public void Update(IncidentRecord record)
        {
            Id = record.Id;
            LoginOwnerUser = record.LoginOwnerUser;
            Category = record.Category;
            SubCategory = record.m_subCategory;
            Priority = record.Priority;
            Status = record.Status;
            SlaReactionTimeSpan = record.SlaReactionTimeSpan;
            SlaCloseTimeSpan = record.SlaCloseTimeSpan;
            IsSuccessSlaClose = record.IsSuccessSlaClose;
            IsSuccessSlaReaction = record.IsSuccessSlaReaction;
            IsRiskSlaClose = record.IsRiskSlaClose;
            IsRiskSlaReaction = record.IsRiskSlaReaction;
            Wid = record.Wid;
            // The filter runs lazily while entries are being added, so duplicate Ids inside the
            // incoming list are appended only once.
            foreach (var el in record.History.Where(el => !History.Exists(c => c.Id == el.Id)))
            {
                History.Add(el);
            }

            foreach (var el in record.Events.Where(el => !Events.Exists(c => c.Guid == el.Guid)))
            {
                Events.Add(el);
            }
        }

        /// <summary>
        /// Writes in a fixed order that Deserialize reads back field for field, so any change must
        /// be made to both. Null strings are written as "", so they come back as empty strings. The
        /// Guid is written as text. Each optional object or time is preceded by a bool saying
        /// whether it is present. Risk flags, preset ids and IdStr are not written; IdStr is
        /// rebuilt from Id on read.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(m_id);
            writer.Write((int)m_category);
            writer.Write((int)m_subCategory);
            writer.Write((int)m_priority);
            writer.Write((int)m_status);
            writer.Write(m_isDeleted);
            writer.Write(m_loginOwnerUser ?? "");
            writer.Write(Guid.ToString());
            GALVETIX.Time.DateTimeExExtensions.Write(writer, m_creationDateTime);
            writer.Write(Caption ?? "");
            writer.Write(m_slaReactionTimeSpan.Ticks);
            writer.Write(m_slaCloseTimeSpan.Ticks);
            // Nullable bool as an int: null → 0, true → 1, false → 2.
            writer.Write(!m_isSuccessSlaReaction.HasValue ? 0 : (m_isSuccessSlaReaction.Value ? 1 : 2));
            writer.Write(!m_isSuccessSlaClose.HasValue ? 0 : (m_isSuccessSlaClose.Value ? 1 : 2));
            writer.Write(Sla != null);
            Sla?.Serialize(writer);
            writer.Write(CreationPreset != null);
            CreationPreset?.Serialize(writer);
            writer.Write(EditPreset != null);
            EditPreset?.Serialize(writer);
            writer.Write(ClosePreset != null);
            ClosePreset?.Serialize(writer);
            // Only the rule's type number is stored, not the rule object.
            writer.Write((int)Rule.Type);
            writer.Write(ThresholdValue);
            writer.Write(MaxCountEmergence);
            writer.Write(PeriodOfEmergence.Ticks);
            writer.Write(m_editDateTime != null);
            m_editDateTime?.Serialize(writer);
            writer.Write(m_closeDateTime != null);
            m_closeDateTime?.Serialize(writer);
            Wid.Serialize(writer);
            // History goes through the SerializableCollection wrapper, while events are written as
            // a count followed by each event, to be read back through
            // StatusEvent.GenerateFromBinary.
            new SerializableCollection<IncidentChangeLogRecord>(History).Serialize(writer);
            writer.Write(m_events.Count);
            foreach (StatusEvent el in m_events)
            {
                el.Serialize(writer);
            }
        }

        /// <summary>
        /// Most values go straight into backing fields, so they raise no PropertyChanged. Id,
        /// IsDeleted, Sla, the presets and the auto-properties go through setters; the Id setter
        /// also rebuilds IdStr. When a presence flag is false, the matching Sla, preset, edit or
        /// close value is not touched, so a reused instance keeps its earlier values, as it does
        /// its risk flags.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader reader)
        {
            Id = reader.ReadInt32();
            m_category = (IncidentCategory) reader.ReadInt32();
            m_subCategory = (IncidentSubCategory) reader.ReadInt32();
            m_priority = (IncidentPriority) reader.ReadInt32();
            m_status = (IncidentStatus) reader.ReadInt32();
            IsDeleted = reader.ReadBoolean();
            m_loginOwnerUser = reader.ReadString();
            m_guid = new Guid(reader.ReadString());
            m_creationDateTime = GALVETIX.Time.DateTimeExExtensions.ReadDateTimeEx(reader);
            m_caption = reader.ReadString();
            m_slaReactionTimeSpan = new TimeSpan(reader.ReadInt64());
            m_slaCloseTimeSpan = new TimeSpan(reader.ReadInt64());
            var b = reader.ReadInt32();
            // Read codes: 0 → null, 1 → true, and any other value → false.
            m_isSuccessSlaReaction = b == 0 ? (bool?) null : (b == 1);
            b = reader.ReadInt32();
            m_isSuccessSlaClose = b == 0 ? (bool?)null : (b == 1);
            if (reader.ReadBoolean())
            {
                Sla = new SlaRecord(reader);
            }

            if (reader.ReadBoolean())
            {
                CreationPreset = new Preset(reader);
            }
            if (reader.ReadBoolean())
            {
                EditPreset = new Preset(reader);
            }
            if (reader.ReadBoolean())
            {
                ClosePreset = new Preset(reader);
            }
            Rule = DetectionRuleType.MainList[(IncidentType)reader.ReadInt32()];
            ThresholdValue = reader.ReadDouble();
            MaxCountEmergence = reader.ReadInt32();
            PeriodOfEmergence = new TimeSpan(reader.ReadInt64());
            if (reader.ReadBoolean())
            {
                m_editDateTime = GALVETIX.Time.DateTimeExExtensions.ReadDateTimeEx(reader);
            }
            if (reader.ReadBoolean())
            {
                m_closeDateTime = GALVETIX.Time.DateTimeExExtensions.ReadDateTimeEx(reader);
            }
            Wid = WatchKey.FromBinary(reader);
            History = new List<IncidentChangeLogRecord>();
            new SerializableCollection<IncidentChangeLogRecord>(History).Deserialize(reader);
            // Events is cleared and refilled, so anyone holding the list sees the new contents;
            // History, by contrast, got a new list just above.
            m_events.Clear();
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                m_events.Add(StatusEvent.GenerateFromBinary(reader));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// CallerMemberName fills in the name of the setter's property, so each setter calls this
        /// without arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));
        }
    }
}
