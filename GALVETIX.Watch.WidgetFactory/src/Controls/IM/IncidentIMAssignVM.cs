/*
 * A view model for a dialog that assigns a responsible account to an incident record. The
 * constructor takes the record and an account list. When the incident is New, it appends a
 * not-assigned placeholder account to that list. It then copies the record's id and owner login
 * into bindable properties and selects the matching account. ApplyCmd writes the selected login
 * back into the same record, turning the placeholder into null, and then raises ApplyButtonClick.
 * CancelCmd only raises Cancel and leaves the record untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.IM;

namespace GALVETIX.Watch.WidgetFactory.Controls.IM {
    /// <summary>
    /// Модель для выпадающего интерфейса диалога назначения ответственного пользователя в инциденте.
    /// </summary>
    public class IncidentIMAssignVM: INotifyPropertyChanged, IEditableObject {
        /// <summary>
        /// The record is edited in place: FromUiToModel writes straight into this object, so the
        /// caller sees the new owner after apply.
        /// </summary>
        public IncidentRecord Model { get; set; }

        private IncidentRecord m_copy;

        private int m_id;
        public int Id {
            get {
                return m_id;
            }
            set {
                if (value != m_id) {
                    m_id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private string m_LoginOwnerUser;
        public string LoginOwnerUser {
            get {
                return m_LoginOwnerUser;
            }
            set {
                if (value != m_LoginOwnerUser) {
                    m_LoginOwnerUser = value;
                    OnPropertyChanged("LoginOwnerUser");
                }
            }
        }

        private Account m_ownerUser;
        public Account OwnerUser {
            get {
                return m_ownerUser;
            }
            set {
                if (value != m_ownerUser) {
                    m_ownerUser = value;
                    OnPropertyChanged("OwnerUser");
                }
            }
        }

        /// <summary>
        /// The placeholder's login is a localized resource string that also acts as a sentinel: a
        /// selected account with this login is read as having no owner.
        /// </summary>
        protected string m_loginNullUser = Properties.Resources.IncidentIMAssignVM_NotAssigned;

        private List<Account> m_usersList;
        public List<Account> UsersList {
            get {
                return m_usersList;
            }
            set {
                if (value != m_usersList) {
                    m_usersList = value;
                    OnPropertyChanged("UsersList");
                }
            }
        }

        private string m_comment;
        public string Comment {
            get {
                return m_comment;
            }
            set {
                if (value != m_comment) {
                    m_comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// The caller's list is modified, because the placeholder is appended to it and so ends up
        /// last. If the status is New and users is null, Add throws NullReferenceException, and a
        /// null model throws on model.Status.
        /// </summary>
        public IncidentIMAssignVM(IncidentRecord model, List<Account> users) {
            UsersList = users;
            // For any other status no placeholder is offered, so the dialog can only switch
            // between real accounts.
            if (model.Status == IncidentStatus.New) {
                UsersList.Add(new Account(Guid.Empty, m_loginNullUser, string.Empty, DateTimeEx.MinValue, UserRole.Unset, 0, null, false));
            }

            // Model must be set before BeginEdit, because FromModelToUi reads the record and
            // searches UsersList, which is assigned above.
            Model = model;
            BeginEdit();
        }
        #region Apply button event

        /// <summary>
        /// This is the backing delegate for the explicit add and remove accessors below.
        /// </summary>
        private EventHandler m_applyButtonEventHandler;

        public event EventHandler ApplyButtonClick {
            add {
                m_applyButtonEventHandler += value;
            }
            remove {
                m_applyButtonEventHandler -= value;
            }
        }

        protected void OnApplyButtonClick() {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            EventHandler handler = m_applyButtonEventHandler;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        #region Cancel button event

        private EventHandler m_CancelEventHandler;

        public event EventHandler Cancel {
            add {
                m_CancelEventHandler += value;
            }
            remove {
                m_CancelEventHandler -= value;
            }
        }

        /// <summary>
        /// Вызван клиент для закрытия диалога.
        /// </summary>
        protected void OnCancel() {
            EventHandler handler = m_CancelEventHandler;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        #region ApplyCmd

        private ICommand m_applyCmd;
        /// <summary>
        /// Команда назначения ответственного пользователя в инциденте
        /// </summary>
        public ICommand ApplyCmd {
            get {
                // The command is built on first access and cached, so bindings share one instance.
                return m_applyCmd ??
                    (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd)) as ICommand;
            }
        }
        /// <summary>
        /// Применение назначения.
        /// </summary>
        protected virtual void ExecuteApplyCmd(object arg) {
            // The record is written before the event fires, so handlers already see the new owner
            // login.
            FromUiToModel(Model);
            OnApplyButtonClick();
        }

        /// <summary>
        /// Проверка, изменился ли ответственный пользователь.
        /// </summary>
        protected virtual bool CanApplyCmd(object arg) {
            // Compares the selected login with the model's stored one, so apply stays disabled
            // until the choice differs. The placeholder counts as no owner, so it or a null
            // selection against a null model owner counts as unchanged.
            return (OwnerUser?.Login == m_loginNullUser ? null : OwnerUser?.Login) != Model.LoginOwnerUser;
        }

        #endregion

        #region CancelCmd

        private ICommand m_cancelCmd;

        /// <summary>
        /// Отменить редактирование и закрыть диалог.
        /// </summary>
        public ICommand CancelCmd {
            get {
                return m_cancelCmd ??
                    (m_cancelCmd = CommandHelper.Instance.NewCmd(ExecuteCancelCmd, CanCancelCmd)) as ICommand;
            }
        }
        /// <summary>
        ///  Вызов события закрытия диалога.
        /// </summary>
        private void ExecuteCancelCmd(object arg) {
            // Nothing has been written to the record, so closing here needs no rollback.
            OnCancel();
        }

        private bool CanCancelCmd(object arg) {
            return true;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass explicit names, so CallerMemberName only fills in the name for calls
        /// without an argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion


        #region IEditableObject

        /// <summary>
        /// BeginEdit and CancelEdit both reload from the record, which discards any unsaved
        /// selection.
        /// </summary>
        public void BeginEdit() {
            FromModelToUi(Model);

        }

        public void CancelEdit() {
            FromModelToUi(Model);
        }

        /// <summary>
        /// This makes the same write as apply but raises no ApplyButtonClick.
        /// </summary>
        public void EndEdit() {
            FromUiToModel(Model);

        }

        protected virtual void FromModelToUi(IncidentRecord source) {
            Id = source.Id;
            LoginOwnerUser = source.LoginOwnerUser;
            // With no owner, the not-assigned placeholder is preselected wherever it sits in the
            // list. An owner login absent from the list, or no owner without a placeholder, leaves
            // OwnerUser null.
            OwnerUser = UsersList?.FirstOrDefault(el =>
                el.Login == (string.IsNullOrWhiteSpace(LoginOwnerUser)
                    ? m_loginNullUser
                    : LoginOwnerUser));
        }


        protected virtual void FromUiToModel(IncidentRecord target) {
            // If the placeholder is selected, the stored login becomes null. If account jdoe is
            // selected, it becomes "jdoe". If nothing is selected, it becomes null.
            target.LoginOwnerUser = OwnerUser?.Login == m_loginNullUser ? null : OwnerUser?.Login;
        }

        #endregion
    }
}
