/*
 * Wraps an Account with a private copy of its operation log for display in account lists. Status
 * text and the initial IsActive value are both derived once, in the constructor, from whether the
 * log holds an active ban. IsBanned itself is re-evaluated on every read.
 */
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Properties;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    public class AccountDescriptor : System.ComponentModel.INotifyPropertyChanged
    {
        private readonly string m_status;
        private readonly List<AccountOperationInfo> m_changeLog;
        private bool m_isActive;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        internal virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        public Account Profile { get; set; }

        public DateTimeEx UserRegistrationDate { get; set; }

        public AccountDescriptor(Account profile, IEnumerable<AccountOperationInfo> changes)
        {
            Profile = profile;
            m_changeLog = new List<AccountOperationInfo>();

            // A null changes argument yields an empty log, so the account counts as not banned.
            if (changes != null)
                m_changeLog.AddRange(changes);

            // Must follow the log copy, because IsBanned reads ChangeLog. A banned account gets
            // the disabled text, the "until" text, and the active ban's Expire value joined by
            // spaces. Status is not updated later.
            m_status = IsBanned ? $"{Resources.Accs_Disabled} {Resources.BD_until} {ChangeLog.GetActiveBan().Expire}" : Resources.Accs_Enabled;
            UserRegistrationDate = profile.RegistrationDate;
            IsActive = !IsBanned;
        }

        public IEnumerable<AccountOperationInfo> ChangeLog => m_changeLog;

        public string Status
        {
            get { return m_status; }
        }

        public bool IsActive
        {
            get { return m_isActive; }
            set
            {
                // Only a repeated false is swallowed. Assigning true when already true still
                // raises PropertyChanged.
                if (value == m_isActive && !value)
                    return;
                m_isActive = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Compares the log's active ban with the Ban.Null value, so "no active ban" means
        /// GetActiveBan returned exactly Ban.Null.
        /// </summary>
        public bool IsBanned => Ban.Null != ChangeLog.GetActiveBan();
    }
}
