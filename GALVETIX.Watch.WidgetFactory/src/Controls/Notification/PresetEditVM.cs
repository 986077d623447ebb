/*
 * Edits a notification Preset: its name, confirmation time, SNMP flag, and the email groups and
 * accounts it includes. Candidate accounts and groups come from Init and are shown as selectable
 * EmailGroupAddVM and AccountAddVM rows. BeginEdit and CancelEdit rebuild those rows and mark each
 * one selected when the model refers to it, so Init must run before them. EndEdit writes the
 * fields and the selected rows back to Model. ApplyCmd raises Apply and leaves saving to the
 * event's handler.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory.Controls.Notification
{
    public class PresetEditVM : INotifyPropertyChanged, IEditableObject
    {
        public Preset Model { get; set; }

        /// <summary>
        /// Accounts and EmailGroups hold all the candidates offered for selection, not the preset's
        /// own members.
        /// </summary>
        public List<Account> Accounts { get; set; }

        public List<EmailGroup> EmailGroups { get; set; }

        private string m_name;
        public string Name
        {
            get => m_name;
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Set only while loading from the model, where it is true when the preset's Guid is
        /// Guid.Empty. FromUiToModel never writes it back.
        /// </summary>
        private bool m_isGeneralPreset;
        public bool IsGeneralPreset
        {
            get => m_isGeneralPreset;
            set
            {
                if (value != m_isGeneralPreset)
                {
                    m_isGeneralPreset = value;
                    OnPropertyChanged(nameof(IsGeneralPreset));
                }
            }
        }

        private TimeSpan m_confirmationTime;
        public TimeSpan ConfirmationTime
        {
            get => m_confirmationTime;
            set
            {
                if (value != m_confirmationTime)
                {
                    m_confirmationTime = value;
                    OnPropertyChanged(nameof(ConfirmationTime));
                }
            }
        }

        private ObservableCollection<EmailGroupAddVM> m_emailGroupList;
        public ObservableCollection<EmailGroupAddVM> EmailGroupList
        {
            get => m_emailGroupList;
            set
            {
                if (value != m_emailGroupList)
                {
                    m_emailGroupList = value;
                    OnPropertyChanged(nameof(EmailGroupList));
                }
            }
        }

        private ObservableCollection<AccountAddVM> m_accountList;
        public ObservableCollection<AccountAddVM> AccountList
        {
            get => m_accountList;
            set
            {
                if (value != m_accountList)
                {
                    m_accountList = value;
                    OnPropertyChanged(nameof(AccountList));
                }
            }
        }

        private bool m_includeSnmp;
        public bool IncludeSnmp
        {
            get => m_includeSnmp;
            set
            {
                if (value != m_includeSnmp)
                {
                    m_includeSnmp = value;
                    OnPropertyChanged(nameof(IncludeSnmp));
                }
            }
        }

        private bool m_allUsers;
        /// <summary>
        /// Turning this on selects every current account row. Turning it off leaves each row's
        /// selection as it was.
        /// </summary>
        public bool AllUsers
        {
            get => m_allUsers;
            set
            {
                if (value != m_allUsers)
                {
                    m_allUsers = value;
                    if (value)
                    {
                        // Acts on the rows present at the time it is set. FromModelToUi sets
                        // AllUsers before rebuilding the rows, and the rebuild applies
                        // Model.AllUsers itself.
                        foreach (var account in AccountList)
                        {
                            account.IsSelect = true;
                        }
                    }
                    OnPropertyChanged(nameof(AllUsers));
                }
            }
        }

        public PresetEditVM()
        {
            // Both collections are created here so that the AllUsers setter and FromModelToUi can
            // always clear and fill them.
            AccountList = new ObservableCollection<AccountAddVM>();
            EmailGroupList = new ObservableCollection<EmailGroupAddVM>();
        }

        public PresetEditVM(Preset model)
        {
            AccountList = new ObservableCollection<AccountAddVM>();
            EmailGroupList = new ObservableCollection<EmailGroupAddVM>();
            Model = model;
        }

        /// <summary>
        /// Stores the list references as given without copying them. FromModelToUi enumerates them
        /// on every BeginEdit or CancelEdit.
        /// </summary>
        public void Init(List<Account> accounts, List<EmailGroup> emailGroups)
        {
            Accounts = accounts;
            EmailGroups = emailGroups;
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event EventHandler Apply
        {
            add => m_applyButtonEventHandler += value;
            remove => m_applyButtonEventHandler -= value;
        }
        private EventHandler m_applyButtonEventHandler;
        protected void OnApplyButtonClick()
        {
            m_applyButtonEventHandler?.Invoke(this, new EventArgs());
        }

        public event EventHandler Back
        {
            add => m_backEventHandler += value;
            remove => m_backEventHandler -= value;
        }
        private EventHandler m_backEventHandler;
        protected void OnBack()
        {
            m_backEventHandler?.Invoke(this, new EventArgs());
        }

        public ICommand ApplyCmd => m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd));
        private ICommand m_applyCmd;
        private void ExecuteApplyCmd(object arg)
        {
            OnApplyButtonClick();
        }
        private bool CanApplyCmd(object arg)
        {
            return true;
        }

        public void BeginEdit()
        {
            FromModelToUi(Model);
        }

        public void CancelEdit()
        {
            FromModelToUi(Model);
        }

        public void EndEdit()
        {
            FromUiToModel(Model);
        }

        private void FromModelToUi(Preset source)
        {
            Name = source.Name;
            IsGeneralPreset = source.Guid == Guid.Empty;
            ConfirmationTime = source.ConfirmationTime;
            IncludeSnmp = source.IncludeSnmp;
            AllUsers = source.AllUsers;

            // Rows are rebuilt on each load, and their selection comes only from the model.
            // Checkbox changes that were not applied are lost on CancelEdit.
            EmailGroupList.Clear();
            foreach (var emailGroup in EmailGroups)
            {
                // A group is selected when the model's EmailGroups contains one with the same
                // Guid. A null model list leaves every group unselected.
                EmailGroupList.Add(new EmailGroupAddVM(emailGroup,
                    Model?.EmailGroups != null && Model.EmailGroups.Any(el => el.Guid == emailGroup.Guid)));
            }

            AccountList.Clear();
            foreach (var account in Accounts)
            {
                // Accounts are matched by Login. With Model.AllUsers true every row is selected,
                // but only when Model.Accounts is not null; AllUsers true with Accounts null
                // selects none.
                AccountList.Add(new AccountAddVM(account,
                    Model?.Accounts != null && (Model.AllUsers || Model.Accounts.Any(el => el.Login == account.Login))));
            }
        }

        private void FromUiToModel(Preset target)
        {
            target.Name = Name;
            target.ConfirmationTime = ConfirmationTime;
            target.IncludeSnmp = IncludeSnmp;

            // Only selected groups are stored, in the order of the candidate list.
            target.EmailGroups = EmailGroupList.Where(el => el.IsSelect).Select(el => el.Model).ToList();

            target.AllUsers = AllUsers;
            // With AllUsers on, every candidate account is stored whatever its row selection;
            // otherwise only the selected rows are stored.
            target.Accounts = target.AllUsers ? AccountList.Select(el => el.Model).ToList() : AccountList.Where(el => el.IsSelect).Select(el => el.Model).ToList();
        }
    }
}
