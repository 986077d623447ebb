/*
 * Turns one incident change-log record into display text for a history entry: a timestamp with
 * milliseconds, an author, a comment, old/new value rows for each changed field, and lines
 * describing how a linked notification was delivered and confirmed. The constructor fills the
 * scalar properties and Fields, then calls UpdateNotification, which can be called again later to
 * rebuild the notification lines. Localized texts come from Resources properties and, for keys
 * built at run time, from a lookup that falls back to an empty string. Scalar properties raise
 * PropertyChanged only when their value changes, while the two collection properties raise nothing
 * when replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GALVETIX.Common.Collections;
using GALVETIX.Watch.UI.WPF.Framework.Collections;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.IM
{
    public class IncidentIMHistoryVM : INotifyPropertyChanged
    {
        private bool m_notificationExsists;
        private string m_dataTime;
        private string m_info;
        private string m_author;
        private string m_comment;
        private ObservableCollection<IncidentIMHistoryRecordVM> m_fields;
        /// <summary>
        /// Created once here, so UpdateNotification clears and refills this same instance unless
        /// the setter replaces it.
        /// </summary>
        private  AddRangeObservableCollection<string> m_notificationFields = new AddRangeObservableCollection<string>();

        /// <summary>
        /// Leaves every property at its default, with Fields null and NotificationFields empty; no
        /// notification lines are built.
        /// </summary>
        public IncidentIMHistoryVM() { }

        public IncidentIMHistoryVM(IncidentChangeLogRecord history)
        {
            // The culture's short time pattern is widened so the entry time shows milliseconds.
            var format = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
            // The regex tries "ss" before "s", so "HH:mm:ss" becomes "HH:mm:ss.fff" rather than
            // "HH:mm:s.fffs"; a pattern with no seconds, such as "HH:mm", is left unchanged.
            format = Regex.Replace(format, "(ss|s)", "$1.fff");

            Id = history.Id;
            // Date and time are formatted separately because the time part uses the widened
            // pattern above; both follow the current culture.
            DataTime = history.CreationDateTime.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + history.CreationDateTime.ToString(format);
            Info = Resources.txt_im_history_UpdatedBy;
            // A blank or whitespace-only login is shown as a fixed system author name instead.
            Author = string.IsNullOrWhiteSpace(history.UserLogin) ? "RalreNex Watch Center" : history.UserLogin;
            Comment = history.CommentText;

            // Rows are appended in a fixed order: SLA reaction, SLA close, owner, status,
            // category, subcategory, priority.
            Fields = new ObservableCollection<IncidentIMHistoryRecordVM>();

            var sucsess = Resources.txt_sla_result_sucsess;
            var fail = Resources.txt_sla_result_fail;
            // Unlike the two texts above, this one is looked up by key at run time, so a missing
            // key yields an empty string.
            var process = GetResourceValue("txt_sla_result_process");

            // A row appears when either side is set. A null side shows the in-process text, true
            // shows success and false shows failure. For example, Old null and New false gives
            // process → fail.
            if (history.OldIsSuccessSlaReaction != null || history.NewIsSuccessSlaReaction != null)
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_SlaReaction,
                        OldValue = history.OldIsSuccessSlaReaction != null ? (history.OldIsSuccessSlaReaction == true ? sucsess : fail) : process,
                        NewValue = history.NewIsSuccessSlaReaction != null ? (history.NewIsSuccessSlaReaction == true ? sucsess : fail) : process,
                        ShowOldValue = false
                    });
            }

            if (history.OldIsSuccessSlaClose != null || history.NewIsSuccessSlaClose != null)
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_SlaClose,
                        OldValue = history.OldIsSuccessSlaClose != null ? (history.OldIsSuccessSlaClose == true ? sucsess : fail) : process,
                        NewValue = history.NewIsSuccessSlaClose != null ? (history.NewIsSuccessSlaClose == true ? sucsess : fail) : process,
                        ShowOldValue = false
                    });
            }

            // The test uses IsNullOrWhiteSpace but the value choice uses IsNullOrEmpty, so a
            // whitespace-only login on one side is shown as it is rather than as the not-set text.
            if (!string.IsNullOrWhiteSpace(history.OldOwnerUserLogin) || !string.IsNullOrWhiteSpace(history.NewOwnerUserLogin))
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_User,
                        OldValue = string.IsNullOrEmpty(history.OldOwnerUserLogin) ? GetResourceValue("txt_user_not_set") : history.OldOwnerUserLogin,
                        NewValue = string.IsNullOrEmpty(history.NewOwnerUserLogin) ? GetResourceValue("txt_user_not_set") : history.NewOwnerUserLogin
                    }
                );
            }

            // Either side being set is enough. A null side is looked up through GetValueOrDefault,
            // so its key is built from the type's default value rather than a not-set text.
            if (history.OldStatus != null || history.NewStatus != null)
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_Status,
                        OldValue = GetResourceValue("Enum_IncidentStatus_" + history.OldStatus.GetValueOrDefault()),
                        NewValue = GetResourceValue("Enum_IncidentStatus_" + history.NewStatus.GetValueOrDefault())
                    }
                );
            }

            // Category, subcategory and priority rows need both sides set, so a change from or to
            // null produces no row. The key is the prefix followed by the value's text.
            if (history.OldCategory != null && history.NewCategory != null)
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_Category,
                        OldValue = GetResourceValue("Enum_IncidentCategory_" + history.OldCategory),
                        NewValue = GetResourceValue("Enum_IncidentCategory_" + history.NewCategory)
                    }
                );
            }

            if (history.OldSubCategory != null && history.NewSubCategory != null)
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_SubCategory,
                        OldValue = GetResourceValue("Enum_IncidentSubCategory_" + history.OldSubCategory),
                        NewValue = GetResourceValue("Enum_IncidentSubCategory_" + history.NewSubCategory)
                    }
                );
            }

            if (history.OldPriority != null && history.NewPriority != null)
            {
                this.Fields.Add(
                    new IncidentIMHistoryRecordVM
                    {
                        Field = Resources.txt_im_history_Priority,
                        OldValue = GetResourceValue("Enum_IncidentPriority_" + history.OldPriority),
                        NewValue = GetResourceValue("Enum_IncidentPriority_" + history.NewPriority)
                    }
                );
            }

            // An entry with no field changes exposes Fields as null rather than an empty
            // collection, so consumers must check for null.
            if (!Fields.Any())
            {
                Fields = null;
            }

            // Builds the notification lines from the same record once all other properties are
            // set.
            UpdateNotification(history);
        }

        /// <summary>
        /// Rebuilds NotificationExsists and NotificationFields from the record's notification.
        /// Lines are collected in a local list and added together at the end, in this order:
        /// recipients header, one line per confirmation, one line per sending error, users who
        /// received but never confirmed, and users who received nothing.
        /// </summary>
        public void UpdateNotification(IncidentChangeLogRecord history)
        {
            // A notification with Id 0 is treated the same as no notification.
            if (history.Notification != null && history.Notification.Id != 0)
            {
                NotificationExsists = true;
                NotificationFields.Clear();

                var notificationFields = new List<string>();

                var strReceps = history.Notification.GetRecipientsStr();

                if (string.IsNullOrWhiteSpace(strReceps))
                {
                    strReceps = Resources.txt_im_history_emptyRecipients;
                }

                notificationFields.Add(Resources.txt_im_history_NotificationFor + " " + strReceps);

                // Each record with a confirmation time gives login, confirmed text, channel text
                // and time. Channels other than Console, UserEmail and Push give an empty channel
                // text, which leaves two spaces.
                foreach (var record in history.Notification.Records.Where(el => el.ConfirmationDatetime.HasValue))
                {
                    notificationFields.Add(record.UserLogin + " " +
                                           Resources.txt_im_history_ConfirmedNotification + " " +
                                           (record.NotificationChanel == NotificationChanel.Console
                                               ? Resources.txt_im_history_ThroughTheConsole
                                               : record.NotificationChanel == NotificationChanel.UserEmail
                                                   ? Resources.txt_im_history_ViaEmail
                                                   : record.NotificationChanel == NotificationChanel.Push
                                                       ? Resources.txt_im_history_ViaPush
                                                       : "") + " " +
                                           record.ConfirmationDatetime.Value);
                }

                // Every record with non-blank ErrorText adds one line chosen by its channel, so
                // several failing records for one user give several lines.
                foreach (var record in history.Notification.Records.Where(el => !string.IsNullOrWhiteSpace(el.ErrorText)))
                {
                    switch (record.NotificationChanel)
                    {
                        case NotificationChanel.UserEmail:
                        case NotificationChanel.ListEmail:
                        {
                            // An email failure with a blank address adds no line at all.
                            if (!string.IsNullOrWhiteSpace(record.Email))
                            {
                                // For a list address, the list label takes the place of the login
                                // in front of the address.
                                notificationFields.Add((record.NotificationChanel == NotificationChanel.ListEmail ? Resources.txt_im_history_EmailList : record.UserLogin) + " (" + record.Email + ")  " + Resources.txt_im_history_ErrorSendingNotification);
                            }
                        }
                            break;
                        case NotificationChanel.Snmp:
                        {
                            // SNMP errors carry no user or address, only a fixed text.
                            notificationFields.Add(Resources.txt_im_history_SnmpSendError);
                        }
                            break;
                        default:
                        {
                            // Every other channel, Console and Push included, shows the login in
                            // parentheses after a leading space.
                            notificationFields.Add(" (" + record.UserLogin + ")  " + Resources.txt_im_history_ErrorSendingNotification);
                        }
                            break;
                    }
                }

                // Groups records by login and keeps users where no record has a confirmation time
                // but Exists reports a successful sending. For example, a user with an unconfirmed
                // successful console record and a failed email record is listed here.
                var notNotificationNoConsole = history.Notification.Records
                    .GroupBy(el => el.UserLogin)
                    .Where(el => el.All(r => r.ConfirmationDatetime == null) && el.Exists(r => r.SuccessfulSending));

                // Where returns a query object, so the null test never fails. Any is what first
                // runs the grouping.
                if (notNotificationNoConsole != null && notNotificationNoConsole.Any())
                {
                    notificationFields.Add(Resources.txt_im_history_UsersWhoReceivedButNotConfirm + " " + 
                                           string.Join(", ", notNotificationNoConsole.Select(el => el.Key)));
                }

                // Keeps users whose every record failed and went through Console, UserEmail or
                // Push. For example, a failed console record plus a failed push record lists the
                // user. A failed ListEmail or Snmp record, or any successful one, keeps the group
                // out.
                var notNotification = history.Notification.Records
                    .GroupBy(el => el.UserLogin)
                    .Where(el => el.All(r => r.SuccessfulSending == false && 
                                             (r.NotificationChanel == NotificationChanel.Console ||
                                              r.NotificationChanel == NotificationChanel.UserEmail ||
                                              r.NotificationChanel == NotificationChanel.Push)));

                if (notNotification.Any())
                {
                    notificationFields.Add(Resources.txt_im_history_UsersWhoHaveNotReceivedNotification + " " + 
                                           string.Join(", ", notNotification.Select(el => el.Key)));
                }

                // The bound collection receives the built lines only here, after the Clear above.
                NotificationFields.AddRange(notificationFields);
            }
            else
            {
                // Only the flag is reset, so lines from an earlier call are left in
                // NotificationFields.
                NotificationExsists = false;
            }
        }

        private string GetResourceValue(string key)
        {
            // Keys are lowercased before lookup, so a key built with mixed case is matched by its
            // lowercase form. A missing key returns an empty string, and a found value is cast to
            // string.
            return LanguageResourceLoader.Instance.TryGetValue(key.ToLower(), out object tryResult) ? (string)tryResult : string.Empty;
        }

        public int Id { get; set; }

        /// <summary>
        /// This setter and the scalar setters below compare with the stored value and raise
        /// PropertyChanged only on a real change, so assigning the same text again notifies nobody.
        /// </summary>
        public bool NotificationExsists
        {
            get { return m_notificationExsists; }
            set
            {
                if (value != m_notificationExsists)
                {
                    m_notificationExsists = value;
                     OnPropertyChanged(nameof (NotificationExsists));
                }
            }
        }

        public string DataTime
        {
            get { return m_dataTime; }
            set
            {
                if (value != m_dataTime)
                {
                    m_dataTime = value;
                     OnPropertyChanged(nameof (DataTime));
                }
            }
        }

        public string Info
        {
            get { return m_info; }
            set
            {
                if (value != m_info)
                {
                    m_info = value;
                     OnPropertyChanged(nameof (Info));
                }
            }
        }

        public string Author
        {
            get { return m_author; }
            set
            {
                if (value != m_author)
                {
                    m_author = value;
                     OnPropertyChanged(nameof (Author));
                }
            }
        }

        public string Comment
        {
            get { return m_comment; }
            set
            {
                if (value != m_comment)
                {
                    m_comment = value;
                     OnPropertyChanged(nameof (Comment));
                }
            }
        }

        /// <summary>
        /// This is a plain property: assigning a new collection, as the constructor does, raises no
        /// PropertyChanged event.
        /// </summary>
        public  ObservableCollection<IncidentIMHistoryRecordVM> Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        public AddRangeObservableCollection<string> NotificationFields
        {
            get { return m_notificationFields; }
            set { m_notificationFields = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName would fill in the caller's name when the argument is omitted, but every
        /// setter here passes nameof explicitly.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
