/*
 * View model for editing an incident's workflow: it adds a status field and a requested-status
 * rule on top of the assign view model it extends. The constructor keeps the control used to
 * parent dialogs, the requested status and the current account. FromModelToUi copies the model's
 * status and then lets the requested status override it and the owner. FromUiToModel writes the
 * status back after the base fields. Apply is allowed by CanApplyCmd, but ExecuteApplyCmd refuses
 * a blank comment before it passes the call to the base apply.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using Account = GALVETIX.Watch.Objects.Auth.Accounts.Account;


namespace GALVETIX.Watch.WidgetFactory.Controls.IM
{
    /// <summary>
    /// Workflow editing of an incident: status, owner and a mandatory comment.
    /// </summary>
    public class IncidentIMWorkflowVM : IncidentIMAssignVM
    {
        /// <summary>
        /// Used only to find the owning window for the empty-comment warning.
        /// </summary>
        private readonly ContentControl m_control;
        /// <summary>
        /// When null, CanApplyCmd allows apply in every case and FromModelToUi keeps the model's
        /// status.
        /// </summary>
        private IncidentStatus? m_newStatus;
        /// <summary>
        /// Its Login becomes the owner when InWork or Pending is requested.
        /// </summary>
        private Account m_currentAccount;

        public IncidentIMWorkflowVM(ContentControl control, IncidentRecord model, Account currentAccount,
            List<Account> users, IncidentStatus? newStatus = null, bool canEditStatus = false) : base(model,
            users)
        {
            m_control = control;
            StatusList = new List<IncidentStatus>();
            // Every enum value is offered, whatever the current status.
            foreach (IncidentStatus item in System.Enum.GetValues(typeof(IncidentStatus)))
            {
                StatusList.Add(item);
            }

            m_newStatus = newStatus;
            m_currentAccount = currentAccount;
            // The field starts false, so this raises a change notification only when true is
            // passed.
            CanEditStatus = canEditStatus;
        }

        private IncidentStatus m_status;
        public IncidentStatus Status
        {
            get { return m_status; }
            set
            {
                // An equal value raises no notification and skips the Closed check.
                if (value != m_status)
                {
                    m_status = value;
                    OnPropertyChanged("Status");
                    // Reaching Closed turns on owner changes. Leaving Closed never turns them off
                    // again.
                    if (m_status == IncidentStatus.Closed)
                    {
                        CanChangeOwnerUser = true;
                    }
                }
            }
        }

        private List<IncidentStatus> m_statusIm;

        public List<IncidentStatus> StatusList
        {
            get { return m_statusIm; }
            set
            {
                if (value != m_statusIm)
                {
                    m_statusIm = value;
                    OnPropertyChanged("StatusList");
                }
            }
        }

        /// <summary>
        /// A requested status overrides the model's status. InWork and Pending assign the incident
        /// to the current account. New clears the owner and selects the placeholder user.
        /// </summary>
        protected override void FromModelToUi(IncidentRecord source)
        {
            base.FromModelToUi(source);
            // The model's status is set first, so a requested status replaces it and no request
            // leaves it in place.
            Status = source.Status;
            if (m_newStatus.HasValue)
            {
                switch(m_newStatus.Value)
                {
                    case IncidentStatus.InWork:
                    case IncidentStatus.Pending:
                    {
                        Status = m_newStatus.Value;
                        LoginOwnerUser = m_currentAccount.Login;
                        // If UsersList is null or has no entry with this login, OwnerUser becomes
                        // null while LoginOwnerUser keeps the login.
                        OwnerUser = UsersList?.FirstOrDefault(el => el.Login == LoginOwnerUser);
                        break;
                    }
                    case IncidentStatus.New:
                    {
                        Status = IncidentStatus.New;
                        LoginOwnerUser = null;
                        // The owner is selected through the placeholder entry whose login is
                        // m_loginNullUser, not left null.
                        OwnerUser = UsersList?.FirstOrDefault(el => el.Login == m_loginNullUser);
                        break;
                    }
                    case IncidentStatus.Closed:
                    {
                        // Only the status changes here, and the owner fields keep what the base
                        // set. Through the Status setter this also turns on CanChangeOwnerUser.
                        Status = IncidentStatus.Closed;
                        break;
                    }
                }
            }
        }

        protected override void FromUiToModel(IncidentRecord target)
        {
            base.FromUiToModel(target);
            // The base fields are written first, then the status.
            target.Status = Status;
        }

        /// <summary>
        /// An empty or whitespace comment blocks the apply and shows a message instead.
        /// </summary>
        protected override void ExecuteApplyCmd(object arg)
        {
            if (string.IsNullOrWhiteSpace(Comment))
            {
                // The base apply is not called here, so nothing is written to the model.
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(m_control),
                    new CommentName().ProvideBinding(), new Validation_EmptyComment().ProvideBinding(),
                    MessageBoxWindowType.Warning);
            }
            else
            {
                base.ExecuteApplyCmd(arg);
            }
        }

        /// <summary>
        /// When a new status was requested but the status is unchanged, apply is allowed only if
        /// the owner differs from the model's owner. In every other case apply is allowed.
        /// </summary>
        protected override bool CanApplyCmd(object arg)
        {
            var can = false;
            if (m_newStatus.HasValue)
            {
                if (Status == Model.Status)
                {
                    // For example, InWork is requested on an incident that is already InWork and
                    // owned by "a", and the current login is "a". The owners match, so apply is
                    // disabled until another user is chosen. A null OwnerUser gives a null login,
                    // so against a model that has an owner, apply is enabled.
                    can = OwnerUser?.Login != Model.LoginOwnerUser ? true : false;
                }
                else
                {
                    can = true;
                }
            }
            else
            {
                can = true;
            }

            return can;
        }

        private bool m_canChangeOwnerUser;

        /// <summary>
        /// In this class it is only ever set to true, by the Status setter when the status becomes
        /// Closed.
        /// </summary>
        public bool CanChangeOwnerUser
        {
            get { return m_canChangeOwnerUser; }
            set
            {
                if (value != m_canChangeOwnerUser)
                {
                    m_canChangeOwnerUser = value;
                    OnPropertyChanged("CanChangeOwnerUser");
                }
            }
        }

        private bool m_canEditStatus;

        /// <summary>
        /// Set once from the constructor argument, which defaults to false.
        /// </summary>
        public bool CanEditStatus
        {
            get { return m_canEditStatus; }
            set
            {
                if (value != m_canEditStatus)
                {
                    m_canEditStatus = value;
                    OnPropertyChanged("CanEditStatus");
                }
            }
        }
    }
}
