/*
 * Exposes one IncidentRecord to WPF bindings through properties whose setters raise
 * PropertyChanged, most of them only when the value really changes. UpdateUi copies the record's
 * fields into these properties and refills Events. Before that, it either rebuilds the history
 * list or merges it, depending on whether the record's Guid differs from the one shown before. It
 * then calls SlaTimerOnElapsed, which turns the SLA deadlines into either countdown text or the
 * time the step happened. m_historyList mirrors History, so that later updates of the same
 * incident can find existing entries by record Id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Timers;
using GALVETIX.Watch.UI.WPF.Framework.Collections;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.UI.WPF.Controls.IM;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.IM
{
    public class IncidentIMInfoVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Time format used for history and SLA timestamps: the current culture's short time
        /// pattern with milliseconds added after the seconds. Only the record-taking constructor
        /// assigns it.
        /// </summary>
        private string m_fullPattern;

        /// <summary>
        /// The record currently shown. UpdateUi replaces it, and the SLA and history methods read
        /// it.
        /// </summary>
        public IncidentRecord Model { get; set; }

        /// <summary>
        /// Guid of the shown record, or Guid.Empty while none is set. UpdateUi compares it with the
        /// next record's Guid to choose between rebuilding and merging the history.
        /// </summary>
        public Guid Guid;

        private bool m_showData;

        public bool ShowData
        {
            get { return m_showData; }
            set
            {
                // Notifying only on a real change keeps repeated UpdateUi calls with unchanged
                // data from re-notifying every binding. Most setters below use the same guard.
                if (value != m_showData)
                {
                    m_showData = value;
                    OnPropertyChanged();
                }
            }
        }

        private int m_id;

        public int Id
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
        
        private string m_idStr;

        public string IdStr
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

        private string m_caption;

        public string Caption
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

        private string m_LoginOwnerUser;

        public string LoginOwnerUser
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

        /// <summary>
        /// Set by UpdateUi to true when LoginOwnerUser is not null, empty or whitespace.
        /// </summary>
        private bool m_setOwnerUser;
        public bool SetOwnerUser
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

        private string m_priorityName;
        
        public string PriorityName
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

        /// <summary>
        /// Time left until the SLA reaction deadline, computed by SlaTimerOnElapsed. It turns
        /// negative once the deadline has passed.
        /// </summary>
        private TimeSpan m_timeToFirstReaction;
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

        /// <summary>
        /// Holds either countdown text such as "1d 3h 5m" or the formatted time of the first
        /// reaction, depending on the SLA state checked in SlaTimerOnElapsed.
        /// </summary>
        private string m_firstReaction;
        public string FirstReaction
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

        private string m_close;
        public string Close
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


        private bool? m_isRiskSlaReaction;
        public bool? IsRiskSlaReaction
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

        private bool? m_isRiskSlaClose;
        public bool? IsRiskSlaClose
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

        private bool? m_isSuccessSlaReaction;
        public bool? IsSuccessSlaReaction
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

        private bool? m_isSuccessSlaClose;
        public bool? IsSuccessSlaClose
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

        /// <summary>
        /// Time of the first status change away from New, or the reaction deadline as a fallback;
        /// see UpdateUi.
        /// </summary>
        private DateTimeEx? m_ractionTime;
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

        private string m_initialSupport;
        public string InitialSupport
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

        private string m_comment;
        public string Comment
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

        private int m_maxCountEmergence;
        public int MaxCountEmergence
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

        private double m_thresholdValue;
        public double ThresholdValue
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

        /// <summary>
        /// This setter raises no notification, so bindings see only changes to the collection's
        /// contents. UpdateUi clears and refills the same instance.
        /// </summary>
        private ObservableCollection<StatusEvent> m_events;
        public ObservableCollection<StatusEvent> Events
        {
            get { return m_events; }
            set
            {
                m_events = value;
            }
        }

        /// <summary>
        /// Shown newest first. RewriteHistory replaces its contents, and CompleteHistory inserts
        /// new entries at the top.
        /// </summary>
        private AddRangeObservableCollection<IncidentIMHistoryVM> _history;
        // Collection with history data
        public AddRangeObservableCollection<IncidentIMHistoryVM> History
        {
            get { return _history; }
            set
            {
                if (!Equals(value, _history))
                {
                    _history = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Same items as History, kept so CompleteHistory can find an existing view model by record
        /// Id.
        /// </summary>
        private List<IncidentIMHistoryVM> m_historyList = new List<IncidentIMHistoryVM>();

        /// <summary>
        /// Empty view model with ShowData false. Both collections are created so bindings never see
        /// null.
        /// </summary>
        public IncidentIMInfoVM()
        {
            ShowData = false;
            Events = new ObservableCollection<StatusEvent>();
            History = new AddRangeObservableCollection<IncidentIMHistoryVM>();
        }

        /// <summary>
        /// Builds the FirstReaction and Close texts: a countdown while the SLA step is pending,
        /// otherwise the time it happened. The signature fits a System.Timers.Timer Elapsed
        /// handler; UpdateUi calls it directly with null arguments, which the body does not read.
        /// </summary>
        void SlaTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            // The countdown is shown while the reaction outcome is unknown, or while it has failed
            // and the incident is still New. Otherwise a reaction has happened and its time is
            // shown.
            if (Model.IsSuccessSlaReaction == null || (Model.IsSuccessSlaReaction == false
                && Model.Status == IncidentStatus.New))
            {
                // Example: a deadline 1 day, 1 hour and 5 minutes away gives "1d 1h 5m". Once the
                // deadline is 2.5 hours past, every component is negative, giving "0d -2h -30m".
                TimeToFirstReaction = Model.SlaReactionTime - DateTimeEx.Now;
                // Each component is printed on its own, so 1 day 3 hours 5 minutes reads "1d 3h
                // 5m".
                FirstReaction = string.Format("{0}d {1}h {2}m", TimeToFirstReaction.Days,
                    TimeToFirstReaction.Hours, TimeToFirstReaction.Minutes);
            }
            else
            {
                // The earliest history entry whose new status is not New marks the first reaction.
                // If there is none, the incident's creation time is shown instead. Both are
                // formatted as time only with m_fullPattern.
                FirstReaction =
                    Model.History.Where(el => el.NewStatus != IncidentStatus.New)
                        .OrderBy(el => el.CreationDateTime)
                        .FirstOrDefault()?.CreationDateTime.ToString(m_fullPattern)
                    ?? Model.CreationDateTime.ToString(m_fullPattern) ?? "";
            }

            // The close countdown runs while the close outcome is unknown, or while it has failed
            // and the incident is not yet Closed.
            if (Model.IsSuccessSlaClose == null || (Model.IsSuccessSlaClose == false
                && Model.Status != IncidentStatus.Closed))
            {
                TimeToClose = Model.SlaCloseTime - DateTimeEx.Now;
                Close = string.Format("{0}d {1}h {2}m", TimeToClose.Days, TimeToClose.Hours,
                    TimeToClose.Minutes);
            }
            else
            {
                // The earliest entry that moved the incident to Closed gives the close time, with
                // the creation time as the fallback.
                Close =
                    Model.History.Where(el => el.NewStatus == IncidentStatus.Closed)
                        .OrderBy(el => el.CreationDateTime)
                        .FirstOrDefault()?.CreationDateTime.ToString(m_fullPattern)
                    ?? Model.CreationDateTime.ToString(m_fullPattern) ?? "";
            }
        }


        /// <summary>
        /// A null model leaves ShowData false and the collections empty, and returns before any
        /// field is filled.
        /// </summary>
        public IncidentIMInfoVM(IncidentRecord model)
        {
            ShowData = model != null;

            Model = model;
            Events = new ObservableCollection<StatusEvent>();
            History = new AddRangeObservableCollection<IncidentIMHistoryVM>();
            if (Model == null)
                return;

            UpdateUi(model);
            // Example: "HH:mm:ss" becomes "HH:mm:ss.fff". A pattern without seconds, such as "h:mm
            // tt", has no 's' and stays unchanged.
            m_fullPattern = Regex.Replace(DateTimeFormatInfo.CurrentInfo.ShortTimePattern,
                                                "(ss|s)", "$1.fff");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Can be called repeatedly, either with a fresh copy of the same incident or with a
        /// different one. A null source only hides the data and resets Guid, leaving the other
        /// properties as they were.
        /// </summary>
        public void UpdateUi(IncidentRecord source)
        {
            ShowData = source != null;

            Model = source;

            var oldGuid = Guid;
            // Guid is reset before the null check. After a null source, the next record's Guid
            // therefore differs from Guid.Empty, and its history is rebuilt.
            Guid = Guid.Empty;

            if (Model == null)
                return;

            Guid = Model.Guid;
            // A different incident gets a full rebuild. The same incident is merged, so existing
            // history view models are updated in place rather than recreated.
            if (Guid != oldGuid)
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
            SetOwnerUser = !String.IsNullOrWhiteSpace(Model.LoginOwnerUser);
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
            // When Sla is null, the whole right operand is null and the result is just " / ". A
            // caption "Gold" gives " / GOLD".
            PriorityName = " / " + Model.Sla?.Caption.ToUpper();
            // The latest history timestamp, skipping entries left at MinValue. It is null when
            // History is null or empty.
            UpdatedDateTime =    Model.History?.Where(el => el.CreationDateTime != DateTimeEx.MinValue)
                                  .OrderByDescending(el => el.CreationDateTime)
                                  .FirstOrDefault()?.CreationDateTime;
            // The earliest entry whose status is set and not New. If there is none, the value
            // stays null while the incident is still New. Otherwise it falls back to the SLA
            // reaction deadline.
            ReactionTime = Model.History?.Where(el => el.NewStatus != IncidentStatus.New && el.NewStatus != null)
                                                .OrderBy(el => el.CreationDateTime)
                                                .FirstOrDefault()?.CreationDateTime ??
                           (Status == IncidentStatus.New ? (DateTimeEx?)null : (DateTimeEx?)Model.SlaReactionTime);
            // The same rule for closing: the earliest Closed entry, else null unless the status is
            // Closed, in which case the SLA close deadline is used.
            CloseTime = Model.History?.Where(el => el.NewStatus == IncidentStatus.Closed)
                                      .OrderBy(el => el.CreationDateTime)
                                      .FirstOrDefault()?.CreationDateTime ??
                           (Status != IncidentStatus.Closed ? (DateTimeEx?)null : (DateTimeEx?)Model.SlaCloseTime);
               
            SlaReactionTime = Model.SlaReactionTime;
            SlaCloseTime = Model.SlaCloseTime;

            // The same Events instance is refilled in model order. FirstEvent is null when the
            // model has no events.
            Events.Clear();
            foreach (var el in Model.Events)
                Events.Add(el);
            FirstEvent = Events.FirstOrDefault();
            // Computes the SLA texts right away from the new data rather than waiting for a timer
            // tick.
            SlaTimerOnElapsed(null, null);
        }

        /// <summary>
        /// Rebuilds the history view models. The creation entry's date is formatted again with the
        /// current culture's short date pattern.
        /// </summary>
        public void UpdateCurrentCulture()
        {
            if (Model == null)
                return;

            RewriteHistory();
        }

        /// <summary>
        /// Merges the model history into the shown list without clearing it. Records are visited
        /// oldest first; a record whose Id already has a view model updates that item, and a new
        /// one is added. Entries no longer present in the model stay in the list.
        /// </summary>
        private void CompleteHistory()
        {
            foreach (var record in Model.History.OrderBy(el => el.CreationDateTime))
            {
                var itemInLIst =
                    m_historyList.FirstOrDefault(el => el.Id == record.Id);
                if (itemInLIst != null)
                {
                    itemInLIst.UpdateNotification(record);
                }
                else
                {
                    var item = new IncidentIMHistoryVM(record);
                    m_historyList.Add(item);
                    // Visiting oldest first and inserting each new item at index 0 keeps the
                    // newest on top. Example: new records at t2 then t3 end up as t3, t2, followed
                    // by the older entries.
                    History.Insert(0, item);
                }
            }
        }

        /// <summary>
        /// Replaces the shown history with fresh view models built from the model. If the model has
        /// no history, the display stays empty.
        /// </summary>
        private void RewriteHistory()
        {
            History.Clear();
            if (Model?.History == null ||
                Model.History.Any() == false)
                return;

            m_historyList.Clear();
            // Sorted newest first, so Last() below is the oldest record.
            foreach (var record in Model.History.OrderByDescending(el => el.CreationDateTime))
            {
                m_historyList.Add(new IncidentIMHistoryVM(record));
            }

            // The oldest record is relabelled as the creation entry. It gets a fixed author and
            // the CreatedBy text, and its timestamp becomes the incident's creation date and time
            // rather than the record's own time.
            m_historyList.Last().Author = "RalreNex Watch Center";
            m_historyList.Last().Info = Resources.CreatedBy;
            // Joins the short date pattern with m_fullPattern, giving the date, a space and a time
            // with milliseconds.
            m_historyList.Last().DataTime = Model.CreationDateTime.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) +
                " " +
                Model.CreationDateTime.ToString(m_fullPattern);
            // History receives the items in the same newest-first order as m_historyList.
            History.AddRange(m_historyList);
        }
    }
}
