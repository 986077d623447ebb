/*
 * Builds the view model for an incident notification from a NotificationRecord. The constructor
 * copies display values from the incident and derives the category label. When a change log is
 * present, it decides whether the entry shows as created, closed, updated or commented and takes
 * up to two changed fields from GetImportantField. A one-second DispatcherTimer started in the
 * constructor counts elapsed time into TimerStr until StopTimer or confirmation. Confirming raises
 * ConfirmButtonClick, runs the OpenImAi command, sends the incident through the mediator and hides
 * the notification with the inherited DoHide action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.IM;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services.Notification;

namespace GALVETIX.Watch.UI.WPF.Network.Notification
{
    public class IncidentManagementNotificationVM : ConsoleNotificationVM
    {
        /// <summary>
        /// The incident carried by the notification; the constructor reads its display values from
        /// it, and confirming sends it to mediator colleagues with IncidentSelected.
        /// </summary>
        private IncidentRecord Model { get; set; }

        #region Timer
        private readonly DispatcherTimer m_dispatcherTimer;
        /// <summary>
        /// Elapsed time since construction, advanced by one second on each tick of
        /// m_dispatcherTimer and formatted into TimerStr.
        /// </summary>
        private TimeSpan m_time;
        #endregion

        #region Commands

        private ICommand m_confirmMeCmd;
        public ICommand ConfirmCmd
        {
            get
            {
                return m_confirmMeCmd ?? (m_confirmMeCmd = CommandHelper.Instance.NewCmd(ExecuteConfirmCmd, CanConfirmCmd));
            }
        }

        private void ExecuteConfirmCmd(object arg)
        {
            OnConfirmButtonClick();
        }

        private bool CanConfirmCmd(object arg)
        {
            return true;
        }

        private EventHandler m_confirmButtonEventHandler;
        public event EventHandler ConfirmButtonClick
        {
            add => m_confirmButtonEventHandler += value;
            remove => m_confirmButtonEventHandler -= value;
        }

        /// <summary>
        /// Order matters here. ConfirmButtonClick subscribers run first, then the timer stops so
        /// TimerStr freezes. Next the OpenImAi command executes and the mediator sends Model under
        /// IncidentSelected, and only after that does DoHide close the notification. DoHide must be
        /// assigned before confirming, because it is invoked without a null check.
        /// </summary>
        public void OnConfirmButtonClick()
        {
            m_confirmButtonEventHandler?.Invoke(this, EventArgs.Empty);

            m_dispatcherTimer.Stop();

            Objects.Commands.OpenImAi().Cmd.Execute(null);
            Mediator.Instance.NotifyColleagues(EventNames.IncidentSelected, Model);

            DoHide.Invoke();
        }

        private EventHandler m_confirmAndGoToIMButtonEventHandler;
        public event EventHandler ConfirmAndGoToIMButtonClick
        {
            add => m_confirmAndGoToIMButtonEventHandler += value;
            remove => m_confirmAndGoToIMButtonEventHandler -= value;
        }
        protected void OnConfirmAndGoToIMButtonClick()
        {
            m_confirmAndGoToIMButtonEventHandler?.Invoke(this, EventArgs.Empty);
        }

        private EventHandler m_confirmAndGoToMapButtonEventHandler;
        public event EventHandler ConfirmAndGoToMapButtonClick
        {
            add => m_confirmAndGoToMapButtonEventHandler += value;
            remove => m_confirmAndGoToMapButtonEventHandler -= value;
        }

        protected void OnConfirmAndGoToMapButtonClick()
        {
            m_confirmAndGoToMapButtonEventHandler?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #region Properties

        public NotificationRecord Notification { get; set; }

        private string m_timerStr;
        public string TimerStr
        {
            get { return m_timerStr; }
            set
            {
                // Like every notifying setter here, this raises PropertyChanged only when the
                // value actually changes, and CallerMemberName supplies the property name.
                if (value != m_timerStr)
                {
                    m_timerStr = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool m_isTimerStop;
        public bool IsTimerStop
        {
            get { return m_isTimerStop; }
            set
            {
                if (value != m_isTimerStop)
                {
                    m_isTimerStop = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// IsCreated, IsClosed, IsUpdated and IsCommented are decided once in the constructor, and
        /// at most one of them is true. All four can be false when a log exists, is not closed,
        /// changes no listed field and has a blank comment.
        /// </summary>
        private bool m_isCreated;
        public bool IsCreated
        {
            get { return m_isCreated; }
            set
            {
                if (value != m_isCreated)
                {
                    m_isCreated = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool m_isClosed;
        public bool IsClosed
        {
            get { return m_isClosed; }
            set
            {
                if (value != m_isClosed)
                {
                    m_isClosed = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool m_isUpdated;
        public bool IsUpdated
        {
            get { return m_isUpdated; }
            set
            {
                if (value != m_isUpdated)
                {
                    m_isUpdated = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool m_isCommented;
        public bool IsCommented
        {
            get { return m_isCommented; }
            set
            {
                if (value != m_isCommented)
                {
                    m_isCommented = value;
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

        private string m_categoryStr;
        public string CategoryStr
        {
            get { return m_categoryStr; }
            set
            {
                if (value != m_categoryStr)
                {
                    m_categoryStr = value;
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

        /// <summary>
        /// Field and Field2 are the first and second entries of GetImportantField's list, in its
        /// fixed order. They are set only in the constructor without change notification, and each
        /// stays null when the list is too short.
        /// </summary>
        private IncidentIMHistoryRecordVM m_field;
        public IncidentIMHistoryRecordVM Field
        {
            get { return m_field; }
            set { m_field = value; }
        }

        private IncidentIMHistoryRecordVM m_field2;
        public IncidentIMHistoryRecordVM Field2
        {
            get { return m_field2; }
            set { m_field2 = value; }
        }

        private string m_text;
        /// <summary>
        /// The log's comment is stored even when IsCommented is false because the entry counts as
        /// closed or updated.
        /// </summary>
        public string CommentText
        {
            get { return m_text; }
            set { m_text = value; }
        }

        #endregion

        #region constructor

        public IncidentManagementNotificationVM(NotificationRecord notification)
        {
            #region Timer

            m_time = TimeSpan.Zero;
            // The timer ticks every second on the application's dispatcher, so the handler runs on
            // the UI thread and can set the bound TimerStr directly. Under an hour the text is
            // minutes and seconds, and from an hour on it adds hours. For example, 75 ticks give
            // 01:15 and 3725 ticks give 01:02:05.
            m_dispatcherTimer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, (a, b) =>
            {
                m_time = m_time.Add(TimeSpan.FromSeconds(1));

                if (m_time.TotalHours >= 1)
                {
                    TimerStr = m_time.ToString(@"hh\:mm\:ss");
                }
                else
                {
                    TimerStr = m_time.ToString(@"mm\:ss");
                }

            }, Application.Current.Dispatcher);

            // m_time is still zero here, so this always takes the short branch, showing 00:00
            // before the first tick instead of leaving TimerStr null.
            if (m_time.TotalHours >= 1)
            {
                TimerStr = m_time.ToString(@"hh\:mm\:ss");
            }
            else
            {
                TimerStr = m_time.ToString(@"mm\:ss");
            }

            m_dispatcherTimer.Start();


            #endregion

            this.Notification = notification;

            Model = notification.Incident;
            Priority = Model.Priority;
            Category = Model.Category;
            Caption = Model.Caption;
            IdStr = Model.IdStr;

            // A notification without a change log is treated as a newly created incident, and the
            // change-log block below is skipped.
            IsCreated = notification.IncidentChangeLog == null;

            if (notification.IncidentChangeLog != null)
            {
                // Only the first two rows are shown, so the order in which GetImportantField adds
                // rows decides which changes win.
                var list = GetImportantField(notification.IncidentChangeLog);

                Field = list.FirstOrDefault();
                if (list.Count > 1)
                {
                    Field2 = list[1];
                }


                IsClosed = notification.IncidentChangeLog.NewStatus == IncidentStatus.Closed;
                // The flags are exclusive by precedence: closed beats updated, which beats
                // commented. A log that changes only the owner and also carries a comment gives
                // IsUpdated true and IsCommented false.
                IsUpdated = !IsClosed && Field != null;
                IsCommented = !IsClosed && !IsUpdated && !string.IsNullOrWhiteSpace(notification.IncidentChangeLog.CommentText);
                CommentText = notification.IncidentChangeLog.CommentText;
            }


            // For radio-system incidents, the label comes from the first event when it is a
            // DeviceStatusEvent. System alias A and device alias B give "A/ B", and a blank system
            // alias gives just "B". The early return skips the localized description below; the
            // timer, the flags and the copied fields are already set by then.
            if (Model.Category == IncidentCategory.RadioSystems && notification.Incident.Events.Count > 0)
            {
                if (notification.Incident.Events.FirstOrDefault() is DeviceStatusEvent e)
                {
                    CategoryStr = (string.IsNullOrWhiteSpace(e.SystemAlias) ? "" : $"{e.SystemAlias}/ ") + $"{e.DeviceAlias}";
                    return;
                }
            }

            CategoryStr = $"{Model.Category}";

            // The label falls back to the enum name unless the value is a named member whose
            // LocalizableDescriptionAttribute has a non-empty description. For a value matching no
            // named member, ToString yields a number, GetField returns null and the plain text
            // stays.
            FieldInfo fi = Model.Category.GetType().GetField(Model.Category.ToString());
            if (fi != null)
            {
                var attributes = (LocalizableDescriptionAttribute[])fi.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false);
                CategoryStr = attributes.Length > 0 && !string.IsNullOrEmpty(attributes[0].Description) ? attributes[0].Description : Model.Category.ToString();
            }

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stops the elapsed count; TimerStr keeps its last text. Confirming stops the same timer.
        /// </summary>
        public void StopTimer()
        {
            m_dispatcherTimer.Stop();
        }

        /// <summary>
        /// Turns the change log into display rows in a fixed order: owner, status, SLA reaction,
        /// SLA close, category, subcategory, priority. Owner, status and SLA rows are added when
        /// either side is set. Category, subcategory and priority rows are added only when both old
        /// and new values exist.
        /// </summary>
        private List<IncidentIMHistoryRecordVM> GetImportantField(IncidentChangeLogRecord history)
        {
            List<IncidentIMHistoryRecordVM> allFields = new List<IncidentIMHistoryRecordVM>();

            // An empty login on either side is shown as the txt_user_not_set text, so a first
            // assignment reads as a change from not set to the new login.
            if (!string.IsNullOrWhiteSpace(history.OldOwnerUserLogin) || !string.IsNullOrWhiteSpace(history.NewOwnerUserLogin))
            {
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_User,
                    OldValue = string.IsNullOrEmpty(history.OldOwnerUserLogin) ? GetResourceValue("txt_user_not_set") : history.OldOwnerUserLogin,
                    NewValue = string.IsNullOrEmpty(history.NewOwnerUserLogin) ? GetResourceValue("txt_user_not_set") : history.NewOwnerUserLogin
                });
            }

            // A missing side falls back through GetValueOrDefault to the enum's default value, so
            // both sides still yield a resource key and a text.
            if (history.OldStatus != null || history.NewStatus != null)
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_Status,
                    OldValue = GetResourceValue("Enum_IncidentStatus_" + history.OldStatus.GetValueOrDefault()),
                    NewValue = GetResourceValue("Enum_IncidentStatus_" + history.NewStatus.GetValueOrDefault())
                });

            #region ReactionSla / CloseSla

            // Each SLA side maps true to success, false to fail and null to the in-progress text.
            // For example, old false and new null show fail, then in progress. Both SLA rows set
            // ShowOldValue to false.
            var txt_success = Resources.txt_sla_result_sucsess;
            var txt_fail = Resources.txt_sla_result_fail;
            var txt_process = GetResourceValue("txt_sla_result_process");

            if (history.OldIsSuccessSlaReaction != null || history.NewIsSuccessSlaReaction != null)
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_SlaReaction,
                    OldValue = history.OldIsSuccessSlaReaction != null ? (history.OldIsSuccessSlaReaction.Value ? txt_success : txt_fail) : txt_process,
                    NewValue = history.NewIsSuccessSlaReaction != null ? (history.NewIsSuccessSlaReaction.Value ? txt_success : txt_fail) : txt_process,
                    ShowOldValue = false
                });

            if (history.OldIsSuccessSlaClose != null || history.NewIsSuccessSlaClose != null)
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_SlaClose,
                    OldValue = history.OldIsSuccessSlaClose != null ? (history.OldIsSuccessSlaClose.Value ? txt_success : txt_fail) : txt_process,
                    NewValue = history.NewIsSuccessSlaClose != null ? (history.NewIsSuccessSlaClose.Value ? txt_success : txt_fail) : txt_process,
                    ShowOldValue = false
                });

            #endregion

            if (history.OldCategory != null && history.NewCategory != null)
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_Category,
                    OldValue = GetResourceValue("Enum_IncidentCategory_" + history.OldCategory.Value),
                    NewValue = GetResourceValue("Enum_IncidentCategory_" + history.NewCategory.Value)
                });

            if (history.OldSubCategory != null && history.NewSubCategory != null)
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_SubCategory,
                    OldValue = GetResourceValue("Enum_IncidentSubCategory_" + history.OldSubCategory.Value),
                    NewValue = GetResourceValue("Enum_IncidentSubCategory_" + history.NewSubCategory.Value)
                });

            if (history.OldPriority != null && history.NewPriority != null)
                allFields.Add(new IncidentIMHistoryRecordVM
                {
                    Field = Resources.txt_im_history_Priority,
                    OldValue = GetResourceValue("Enum_IncidentPriority_" + history.OldPriority.Value),
                    NewValue = GetResourceValue("Enum_IncidentPriority_" + history.NewPriority.Value)
                });

            return allFields;
        }

        /// <summary>
        /// Lowercases the key before the lookup, so a key such as "Enum_IncidentStatus_" plus an
        /// enum name is searched in lowercase. A missing key returns an empty string instead of
        /// throwing, and a found value is cast to string.
        /// </summary>
        private string GetResourceValue(string key)
        {
            if (LanguageResourceLoader.Instance.TryGetValue(key.ToLower(), out object val))
                return (string)val;
            return string.Empty;
        }

        #endregion

    }
}
