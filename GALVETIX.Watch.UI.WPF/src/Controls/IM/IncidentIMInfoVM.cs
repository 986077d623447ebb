/*
 * Wraps an IncidentRecord for display. UpdateUi copies the record's fields into change-notifying
 * properties, refreshes the event list, keeps a history list in step and derives the SLA reaction
 * and close texts. Every scalar setter raises PropertyChanged only when the value actually
 * differs, so re-applying the same record raises no notifications for unchanged fields. History
 * lives in two places: m_historyList is searched by Id, and History is the bound collection,
 * newest entry first. Switching to a record with another Guid rebuilds both, while an update of
 * the same record only refreshes or adds entries. The assign-to-me command does nothing itself; it
 * raises an event for the owner to handle.
 */
using GALVETIX.Watch.UI.WPF.Framework.Collections;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Input;
using GALVETIX.Localization;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Controls.IM
{
    public class IncidentIMInfoVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the current culture's short time pattern with milliseconds added after the
        /// seconds. Only the constructor that takes a model assigns it, so it stays null after the
        /// parameterless constructor.
        /// </summary>
        private String m_fullPattern;

        public IncidentRecord Model { get; set; }

        /// <summary>
        /// The caller sets this field. CanAssignToMeCmd reads the connection state and the
        /// signed-in account from it, and the command stays disabled while it is null.
        /// </summary>
        public DeviceServerWatch DeviceServerWatch;

        /// <summary>
        /// Holds the Guid of the record currently shown, or Guid.Empty when there is none. UpdateUi
        /// compares it with the incoming record's Guid to choose between rebuilding and merging the
        /// history.
        /// </summary>
        public Guid Guid;

        private Boolean m_showData;

        /// <summary>
        /// UpdateUi and the model constructor set this to true exactly when a record is present.
        /// </summary>
        public Boolean ShowData
        {
            get { return m_showData; }
            set
            {
                if (value != m_showData)
                {
                    m_showData = value;
                    OnPropertyChanged();
                }
            }
        }

        private Int32 m_id;

        public Int32 Id
        {
            get { return m_id; }
            set
            {
                if (value != m_id)
                {
                    m_id = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_idStr;

        public String IdStr
        {
            get { return m_idStr; }
            set
            {
                if (value != m_idStr)
                {
                    m_idStr = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_caption;

        public String Caption
        {
            get { return m_caption; }
            set
            {
                if (value != m_caption)
                {
                    m_caption = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_LoginOwnerUser;

        public String LoginOwnerUser
        {
            get { return m_LoginOwnerUser; }
            set
            {
                if (value != m_LoginOwnerUser)
                {
                    m_LoginOwnerUser = value;
                    OnPropertyChanged();
                }
            }
        }

        private Boolean m_setOwnerUser;

        /// <summary>
        /// UpdateUi derives this flag from whether the record's owner login is non-blank, so it is
        /// never set independently of LoginOwnerUser there.
        /// </summary>
        public Boolean SetOwnerUser
        {
            get { return m_setOwnerUser; }
            set
            {
                if (value != m_setOwnerUser)
                {
                    m_setOwnerUser = value;
                    OnPropertyChanged();
                }
            }
        }

        private IncidentCategory m_category;

        public IncidentCategory Category
        {
            get { return m_category; }
            set
            {
                if (value != m_category)
                {
                    m_category = value;
                    OnPropertyChanged();
                }
            }
        }

        private IncidentSubCategory m_subCategory;

        public IncidentSubCategory SubCategory
        {
            get { return m_subCategory; }
            set
            {
                if (value != m_subCategory)
                {
                    m_subCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        private IncidentPriority m_priority;

        public IncidentPriority Priority
        {
            get { return m_priority; }
            set
            {
                if (value != m_priority)
                {
                    m_priority = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_priorityName;

        /// <summary>
        /// UpdateUi fills this with " / " followed by the upper-cased SLA caption, so it can be
        /// appended directly after the priority in the view.
        /// </summary>
        public String PriorityName
        {
            get { return m_priorityName; }
            set
            {
                if (value != m_priorityName)
                {
                    m_priorityName = value;
                    OnPropertyChanged();
                }
            }
        }

        private IncidentStatus m_status;

        public IncidentStatus Status
        {
            get { return m_status; }
            set
            {
                if (value != m_status)
                {
                    m_status = value;
                    OnPropertyChanged();
                }
            }
        }

        private TimeSpan m_timeToFirstReaction;

        /// <summary>
        /// Holds the SLA reaction deadline minus now, which is negative once the deadline has
        /// passed. It is only recomputed while the first reaction is still pending.
        /// </summary>
        public TimeSpan TimeToFirstReaction
        {
            get { return m_timeToFirstReaction; }
            set
            {
                if (value != m_timeToFirstReaction)
                {
                    m_timeToFirstReaction = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_firstReaction;

        public String FirstReaction
        {
            get { return m_firstReaction; }
            set
            {
                if (value != m_firstReaction)
                {
                    m_firstReaction = value;
                    OnPropertyChanged();
                }
            }
        }

        private TimeSpan m_timeToClose;

        public TimeSpan TimeToClose
        {
            get { return m_timeToClose; }
            set
            {
                if (value != m_timeToClose)
                {
                    m_timeToClose = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_close;

        public String Close
        {
            get { return m_close; }
            set
            {
                if (value != m_close)
                {
                    m_close = value;
                    OnPropertyChanged();
                }
            }
        }

        private Boolean? m_isRiskSlaReaction;

        /// <summary>
        /// This and the other three SLA flags are copied from the model as they are, keeping null
        /// as a separate third state.
        /// </summary>
        public Boolean? IsRiskSlaReaction
        {
            get { return m_isRiskSlaReaction; }
            set
            {
                if (value != m_isRiskSlaReaction)
                {
                    m_isRiskSlaReaction = value;
                    OnPropertyChanged();
                }
            }
        }

        private Boolean? m_isRiskSlaClose;

        public Boolean? IsRiskSlaClose
        {
            get { return m_isRiskSlaClose; }
            set
            {
                if (value != m_isRiskSlaClose)
                {
                    m_isRiskSlaClose = value;
                    OnPropertyChanged();
                }
            }
        }

        private Boolean? m_isSuccessSlaReaction;

        public Boolean? IsSuccessSlaReaction
        {
            get { return m_isSuccessSlaReaction; }
            set
            {
                if (value != m_isSuccessSlaReaction)
                {
                    m_isSuccessSlaReaction = value;
                    OnPropertyChanged();
                }
            }
        }

        private Boolean? m_isSuccessSlaClose;

        public Boolean? IsSuccessSlaClose
        {
            get { return m_isSuccessSlaClose; }
            set
            {
                if (value != m_isSuccessSlaClose)
                {
                    m_isSuccessSlaClose = value;
                    OnPropertyChanged();
                }
            }
        }

        private DateTimeEx m_creationDateTime;

        public DateTimeEx CreationDateTime
        {
            get { return m_creationDateTime; }
            set
            {
                if (value != m_creationDateTime)
                {
                    m_creationDateTime = value;
                    OnPropertyChanged();
                }
            }
        }

        private DateTimeEx? m_updatedDateTime;

        public DateTimeEx? UpdatedDateTime
        {
            get { return m_updatedDateTime; }
            set
            {
                if (value != m_updatedDateTime)
                {
                    m_updatedDateTime = value;
                    OnPropertyChanged();
                }
            }
        }

        private DateTimeEx m_slaReactionTime;

        public DateTimeEx SlaReactionTime
        {
            get { return m_slaReactionTime; }
            set
            {
                if (value != m_slaReactionTime)
                {
                    m_slaReactionTime = value;
                    OnPropertyChanged();
                }
            }
        }

        private DateTimeEx m_slaCloseTime;

        public DateTimeEx SlaCloseTime
        {
            get { return m_slaCloseTime; }
            set
            {
                if (value != m_slaCloseTime)
                {
                    m_slaCloseTime = value;
                    OnPropertyChanged();
                }
            }
        }

        private DateTimeEx? m_ractionTime;

        /// <summary>
        /// Holds the timestamp of the first status change away from New, or a fallback chosen in
        /// UpdateUi.
        /// </summary>
        public DateTimeEx? ReactionTime
        {
            get { return m_ractionTime; }
            set
            {
                if (value != m_ractionTime)
                {
                    m_ractionTime = value;
                    OnPropertyChanged();
                }
            }
        }

        private DateTimeEx? m_closeTime;

        public DateTimeEx? CloseTime
        {
            get { return m_closeTime; }
            set
            {
                if (value != m_closeTime)
                {
                    m_closeTime = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_initialSupport;

        public String InitialSupport
        {
            get { return m_initialSupport; }
            set
            {
                if (value != m_initialSupport)
                {
                    m_initialSupport = value;
                    OnPropertyChanged();
                }
            }
        }

        private String m_comment;

        public String Comment
        {
            get { return m_comment; }
            set
            {
                if (value != m_comment)
                {
                    m_comment = value;
                    OnPropertyChanged();
                }
            }
        }

        private IncidentType m_eventType;

        public IncidentType EventType
        {
            get { return m_eventType; }
            set
            {
                if (value != m_eventType)
                {
                    m_eventType = value;
                    OnPropertyChanged();
                }
            }
        }

        private TimeSpan m_periodOfEmergence;

        public TimeSpan PeriodOfEmergence
        {
            get { return m_periodOfEmergence; }
            set
            {
                if (value != m_periodOfEmergence)
                {
                    m_periodOfEmergence = value;
                    OnPropertyChanged();
                }
            }
        }

        private Int32 m_maxCountEmergence;

        public Int32 MaxCountEmergence
        {
            get { return m_maxCountEmergence; }
            set
            {
                if (value != m_maxCountEmergence)
                {
                    m_maxCountEmergence = value;
                    OnPropertyChanged();
                }
            }
        }

        private Double m_thresholdValue;

        public Double ThresholdValue
        {
            get { return m_thresholdValue; }
            set
            {
                if (value != m_thresholdValue)
                {
                    m_thresholdValue = value;
                    OnPropertyChanged();
                }
            }
        }

        private StatusEvent m_firstEvent;

        public StatusEvent FirstEvent
        {
            get { return m_firstEvent; }
            set
            {
                if (value != m_firstEvent)
                {
                    m_firstEvent = value;
                    OnPropertyChanged();
                }
            }
        }

        private ObservableCollection<StatusEvent> m_events;

        /// <summary>
        /// The setter raises no notification, so UpdateUi clears and refills the existing instance
        /// instead of replacing it.
        /// </summary>
        public ObservableCollection<StatusEvent> Events
        {
            get { return m_events; }
            set { m_events = value; }
        }

        /// <summary>
        /// These are the history view models this class created. CompleteHistory finds entries here
        /// by Id. After RewriteHistory the list is ordered newest first, and later entries are
        /// appended to its end.
        /// </summary>
        private readonly List<IncidentIMHistoryVM> m_historyList = new List<IncidentIMHistoryVM>();

        private AddRangeObservableCollection<IncidentIMHistoryVM> _history;

        public AddRangeObservableCollection<IncidentIMHistoryVM> History
        {
            get { return _history; }
            set
            {
                // Compares references, because the collection type does not override Equals here,
                // so only assigning a different instance notifies.
                if (!Equals(value, _history))
                {
                    _history = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Without a model, no history is built and m_fullPattern stays null.
        /// </summary>
        public IncidentIMInfoVM()
        {
            ShowData = false;
            Events = new ObservableCollection<StatusEvent>();
            History = new AddRangeObservableCollection<IncidentIMHistoryVM>();
        }

        /// <summary>
        /// Has a timer-handler signature but is called directly at the end of UpdateUi with null
        /// arguments, which it ignores. The reaction is treated as pending when
        /// IsSuccessSlaReaction is null, or false while the status is still New. Otherwise the text
        /// shows the time of the first history entry whose status is not New.
        /// </summary>
        private void SlaTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            // While first reaction is still open, show time left; a negative value means the
            // deadline has passed, e.g. a deadline 90 minutes ago formats as "-0d 1h 30m".
            if (Model.IsSuccessSlaReaction == null || (Model.IsSuccessSlaReaction == false && Model.Status == IncidentStatus.New))
            {
                TimeToFirstReaction = Model.SlaReactionTime - DateTimeEx.Now;
                FirstReaction = string.Format("{1}{0:%d}d {0:%h}h {0:%m}m", TimeToFirstReaction, TimeToFirstReaction < TimeSpan.Zero ? "-" : "");
            }
            else
            {
                // If no history entry has left New, the incident's creation time is shown instead.
                FirstReaction = (Model.History.Where(el => el.NewStatus != IncidentStatus.New).OrderBy(el => el.CreationDateTime).FirstOrDefault()?.CreationDateTime ?? Model.CreationDateTime).ToString(m_fullPattern) ?? "";
            }

            // The close is treated as pending when IsSuccessSlaClose is null, or false while the
            // status is not Closed. Otherwise the text shows the time of the earliest Closed
            // history entry, falling back to the creation time.
            if (Model.IsSuccessSlaClose == null || (Model.IsSuccessSlaClose == false && Model.Status != IncidentStatus.Closed))
            {
                TimeToClose = Model.SlaCloseTime - DateTimeEx.Now;
                Close = string.Format("{1}{0:%d}d {0:%h}h {0:%m}m", TimeToClose, TimeToClose < TimeSpan.Zero ? "-" : "");
            }
            else
            {
                Close = (Model.History.Where(el => el.NewStatus == IncidentStatus.Closed).OrderBy(el => el.CreationDateTime).FirstOrDefault()?.CreationDateTime ?? Model.CreationDateTime).ToString(m_fullPattern) ?? "";
            }
        }

        /// <summary>
        /// A null model leaves ShowData false and returns before UpdateUi, so Guid stays empty and
        /// no history is built.
        /// </summary>
        public IncidentIMInfoVM(IncidentRecord model)
        {
            ShowData = model != null;
            Model = model;
            Events = new ObservableCollection<StatusEvent>();
            History = new AddRangeObservableCollection<IncidentIMHistoryVM>();
            if (Model == null)
            {
                return;
            }

            UpdateUi(model);

            // Inserts ".fff" after the seconds specifier, so "HH:mm:ss" becomes "HH:mm:ss.fff". A
            // pattern with no "s", such as "HH:mm", is left as it is.
            m_fullPattern = Regex.Replace(DateTimeFormatInfo.CurrentInfo.ShortTimePattern, "(ss|s)", "$1.fff");
        }

        private EventHandler m_assignToMeButtonEventHandler;

        /// <summary>
        /// Explicit accessors route subscriptions to the private delegate that OnAssignToMeClick
        /// invokes.
        /// </summary>
        public event EventHandler AssignToMeButtonEventHandler
        {
            add { m_assignToMeButtonEventHandler += value; }
            remove { m_assignToMeButtonEventHandler -= value; }
        }


        protected void OnAssignToMeClick()
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = m_assignToMeButtonEventHandler;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private ICommand m_assignToMeCmd;

        /// <summary>
        /// Creates the command on first access and caches it, pairing the execute handler with
        /// CanAssignToMeCmd.
        /// </summary>
        public ICommand AssignToMeCmd =>
            m_assignToMeCmd ?? (m_assignToMeCmd = CommandHelper.Instance.NewCmd(ExecuteAssignToMeCmd, CanAssignToMeCmd));

        private void ExecuteAssignToMeCmd(Object arg)
        {
            OnAssignToMeClick();
        }

        /// <summary>
        /// Returns true only when the client is connected with a known account, the incident is not
        /// Closed, and the owner is either blank or a different login. For example, owner "op1" and
        /// current login "op1" gives false, while owner "op1" and login "op2" gives true.
        /// </summary>
        public Boolean CanAssignToMeCmd(Object arg)
        {
            if (DeviceServerWatch?.Client?.User?.Account == null || DeviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
            {
                return false;
            }

            Account Account = DeviceServerWatch.Client.User.Account;
            return Status != IncidentStatus.Closed && (string.IsNullOrWhiteSpace(LoginOwnerUser) || LoginOwnerUser != Account.Login);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so setters call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Call this again with a newer version of the same record to merge its history, or with
        /// another record to replace everything. A null source hides the data, resets Guid to empty
        /// and returns without touching the other properties.
        /// </summary>
        public void UpdateUi(IncidentRecord source)
        {
            ShowData = source != null;
            Model = source;

            // The previous Guid is saved before the reset, because the comparison below needs it.
            Guid prevIr = Guid;

            Guid = Guid.Empty;
            if (Model == null)
            {
                return;
            }

            Guid = Model.Guid;         
            // A new Guid means a different incident, so the whole history is rebuilt. The same
            // Guid only refreshes existing entries and adds new ones.
            if (Guid != prevIr)
            {
                RewriteHistory();
            }
            else
            {
                CompleteHistory();
            }


            Id = Model.Id;
            IdStr = Model.IdStr;
            Caption = Model.Caption;
            LoginOwnerUser = Model.LoginOwnerUser;
            SetOwnerUser = !string.IsNullOrWhiteSpace(Model.LoginOwnerUser);
                CreationDateTime = Model.CreationDateTime;
            Category = Model.Category;
            SubCategory = Model.SubCategory;
            
            Status = Model.Status;
            IsRiskSlaReaction = Model.IsRiskSlaReaction;
            IsRiskSlaClose = Model.IsRiskSlaClose;
            IsSuccessSlaClose = Model.IsSuccessSlaClose;
            IsSuccessSlaReaction = Model.IsSuccessSlaReaction;
            EventType = Model.Rule.Type;
            ThresholdValue = Model.ThresholdValue;
            MaxCountEmergence = Model.MaxCountEmergence;
            PeriodOfEmergence = Model.PeriodOfEmergence;
            
            Priority = Model.Priority;
            PriorityName = " / " + Model.Sla?.Caption.ToUpper();
            // Takes the newest history timestamp, skipping entries stamped with MinValue. The
            // result is null when the history is null or holds no usable entry.
            UpdatedDateTime = Model.History?
                .Where(el => el.CreationDateTime != DateTimeEx.MinValue)
                .OrderByDescending(el => el.CreationDateTime)
                .FirstOrDefault()?.CreationDateTime;
            // Prefers the earliest history entry with a set status other than New. Without one,
            // the reaction deadline stands in when the status has already moved on from New, and
            // otherwise the value is null.
            ReactionTime = Model.History?.Where(el => el.NewStatus != IncidentStatus.New && el.NewStatus != null).OrderBy(el => el.CreationDateTime).FirstOrDefault()?.CreationDateTime 
                ?? (Status != IncidentStatus.New ? Model.SlaReactionTime : (DateTimeEx?)null);
            // Prefers the earliest Closed history entry. Without one, the close deadline stands in
            // when the status is Closed, and otherwise the value is null.
            CloseTime = Model.History?.Where(el => el.NewStatus == IncidentStatus.Closed).OrderBy(el => el.CreationDateTime).FirstOrDefault()?.CreationDateTime
                ?? (Status == IncidentStatus.Closed ? Model.SlaCloseTime : (DateTimeEx?)null);

            SlaReactionTime = Model.SlaReactionTime;
            SlaCloseTime = Model.SlaCloseTime;

            // Refills the same collection, so bindings to Events stay attached. The order follows
            // Model.Events.
            Events.Clear();
            foreach (StatusEvent incidentEvent in Model.Events)
            {
                Events.Add(incidentEvent);
            }

            // This is null when the record has no events.
            FirstEvent = Events.FirstOrDefault();

            // Recomputes the SLA countdown or completion texts from the fields just copied.
            SlaTimerOnElapsed(null, null);
        }

        /// <summary>
        /// Rebuilds every history view model from the current model, and does nothing while no
        /// record is shown.
        /// </summary>
        public void UpdateCurrentCulture()
        {
            if (Model == null)
            {
                return;
            }
            RewriteHistory();
        }

        /// <summary>
        /// Walks the model's history oldest first. An entry already known by Id is updated in
        /// place. An unknown entry is created, recorded in m_historyList and inserted at the top of
        /// History, so the newest entry stays first. Each record is matched by a linear search over
        /// m_historyList.
        /// </summary>
        private void CompleteHistory()
        {
            foreach (var record in Model.History.OrderBy(el => el.CreationDateTime))
            {
                var currentHistoryRecord = m_historyList.FirstOrDefault(el => el.Id == record.Id);
                if (currentHistoryRecord != null)
                {
                    currentHistoryRecord.UpdateNotification(record);
                    continue;
                }

                currentHistoryRecord = new IncidentIMHistoryVM(record);
                m_historyList.Add(currentHistoryRecord);
                History.Insert(0, currentHistoryRecord);
            }
        }

        /// <summary>
        /// Clears History at once. If the model's history is missing or empty, the method returns
        /// there, and m_historyList keeps whatever it held before.
        /// </summary>
        private void RewriteHistory()
        {
            History.Clear();
            if (Model?.History == null || !(Model.History.Any()))
            {
                return;
            }
            m_historyList.Clear();

            // The entries are added newest first, so the last one is the oldest record.
            foreach (var record in Model.History.OrderByDescending(el => el.CreationDateTime))
            {
                m_historyList.Add(new IncidentIMHistoryVM(record));
            }

            // The oldest entry gets a fixed author label. Its time is replaced by the incident's
            // creation date and its time with milliseconds.
            m_historyList.Last().Author = "RalreNex Watch Center";
            m_historyList.Last().DataTime = Model.CreationDateTime.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + Model.CreationDateTime.ToString(m_fullPattern);
            // The whole list is added in one AddRange call, in the same newest-first order as
            // m_historyList.
            History.AddRange(m_historyList);
        }
    }
}
