/*
 * View models for a WPF screen that edits one notification preset, with checkbox lists that pick
 * email groups and accounts. PresetEditVM keeps its own copies of the preset's fields, and each
 * list row is an EmailGroupAddVM or AccountAddVM that carries the source object and an IsSelect
 * flag. The intended order is: construct with a Preset, call Init with the full email-group and
 * account lists, then call BeginEdit to load the fields and selections from the model, and call
 * EndEdit to write them back. ApplyCmd checks the name and then raises Apply, leaving saving to
 * whoever handles that event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using Account = GALVETIX.Watch.Objects.Auth.Accounts.Account;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification;

public class PresetEditVM : INotifyPropertyChanged, IEditableObject
{
    /// <summary>
    /// Used only to find the owning window for the validation dialog; when null, the dialog is
    /// shown without an owner.
    /// </summary>
    public Control? Control;

    #region prop

    public Preset? Model { get; set; }
    public List<Account>? Accounts { get; set; }
    public List<EmailGroup>? EmailGroups { get; set; }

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

    /// <summary>
    /// Two-minute default that applies until FromModelToUi copies the model's value over it.
    /// </summary>
    private TimeSpan m_confirmationTime = TimeSpan.FromMinutes(2);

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
    /// Setting true marks every current account row as selected, while setting false leaves the
    /// rows as they were. Both notifications are raised because SelectedUsers reads the same field.
    /// AccountList is never null here because both constructors create it.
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
                    foreach (var account in AccountList)
                        account.IsSelect = true;

                OnPropertyChanged(nameof(AllUsers));
                OnPropertyChanged(nameof(SelectedUsers));
            }
        }
    }

    /// <summary>
    /// Inverse view of m_allUsers, suited to a second radio button. Unlike the AllUsers setter, it
    /// changes no account rows, so SelectedUsers = false sets all-users mode without checking any
    /// row.
    /// </summary>
    public bool SelectedUsers
    {
        get => !m_allUsers;
        set
        {
            if (value != !m_allUsers)
            {
                m_allUsers = !value;
                OnPropertyChanged(nameof(SelectedUsers));
                OnPropertyChanged(nameof(AllUsers));
            }
        }
    }

    #endregion

    public PresetEditVM()
    {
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
    /// Must run before BeginEdit or CancelEdit, because FromModelToUi iterates EmailGroups and
    /// Accounts. Every row starts selected here; those rows are replaced once the model is loaded.
    /// </summary>
    public void Init(List<Account> accounts, List<EmailGroup> emailGroups)
    {
        Accounts = accounts;
        EmailGroups = emailGroups;

        EmailGroupList.Clear();
        foreach (var emailGroup in EmailGroups)
            EmailGroupList.Add(new EmailGroupAddVM(emailGroup, true));

        AccountList.Clear();
        foreach (var account in Accounts)
            AccountList.Add(new AccountAddVM(account, true));
    }

    #region event

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    private EventHandler m_applyButtonEventHandler;

    /// <summary>
    /// Raised only by ExecuteApplyCmd, and only after the name has passed validation.
    /// </summary>
    public event EventHandler Apply
    {
        add => m_applyButtonEventHandler += value;
        remove => m_applyButtonEventHandler -= value;
    }

    protected void OnApplyButtonClick() => m_applyButtonEventHandler?.Invoke(this, EventArgs.Empty);

    private EventHandler m_backEventHandler;

    public event EventHandler Back
    {
        add => m_backEventHandler += value;
        remove => m_backEventHandler -= value;
    }

    protected void OnBack() => m_backEventHandler?.Invoke(this, EventArgs.Empty);

    #endregion

    #region cmd

    private ICommand m_applyCmd;
    /// <summary>
    /// The command is created on first access and cached in m_applyCmd, so bindings share one
    /// instance.
    /// </summary>
    public ICommand ApplyCmd => m_applyCmd ??= CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd);

    private void ExecuteApplyCmd(object arg)
    {
        // A null, empty or whitespace-only name shows an information dialog and returns, so Apply
        // is not raised.
        if (string.IsNullOrWhiteSpace(Name))
        {
            MessageBoxCustomWindow.ShowCompositeConsoleDialog(Control != null ? Window.GetWindow(Control) : null, new NotificationProfileName().ProvideBinding(), new Validation_EmptyNotificationProfile().ProvideBinding(), MessageBoxWindowType.Information);
            return;
        }

        OnApplyButtonClick();
    }

    private bool CanApplyCmd(object arg) => true;

    private ICommand m_enableCmd;
    public ICommand EnableCmd => m_enableCmd ??= CommandHelper.Instance.NewCmd(ExecuteEnableCmd, CanEnableCmd);

    /// <summary>
    /// Toggles the row passed as the command parameter, letting a click anywhere on a row flip its
    /// checkbox. A parameter of any other type does nothing.
    /// </summary>
    private void ExecuteEnableCmd(object arg)
    {
        if (arg is EmailGroupAddVM emailAddVm)
            emailAddVm.IsSelect = !emailAddVm.IsSelect;

        if (arg is AccountAddVM accountAddVm)
            accountAddVm.IsSelect = !accountAddVm.IsSelect;
    }

    private bool CanEnableCmd(object arg) => true;

    #endregion

    #region IEditableObject

    /// <summary>
    /// BeginEdit and CancelEdit both reload from Model, so cancelling drops UI changes by reading
    /// the model again rather than restoring a snapshot. Model must be set, because FromModelToUi
    /// reads source.Name directly.
    /// </summary>
    public void BeginEdit() => FromModelToUi(Model);

    public void CancelEdit() => FromModelToUi(Model);

    public void EndEdit() => FromUiToModel(Model);

    private void FromModelToUi(Preset? source)
    {
        Name = source.Name;
        // Example: Guid.Empty with Name "Default" gives true, while Guid.Empty with a blank name
        // gives false, as does any non-empty Guid.
        IsGeneralPreset = source.Guid == Guid.Empty && !string.IsNullOrWhiteSpace(source.Name);
        ConfirmationTime = source.ConfirmationTime;
        IncludeSnmp = source.IncludeSnmp;
        // The AllUsers setter may tick the current account rows, but the list is cleared and
        // rebuilt just below, so the rebuild decides the final selection.
        AllUsers = source.AllUsers;

        EmailGroupList.Clear();
        foreach (var emailGroup in EmailGroups)
            EmailGroupList.Add(new EmailGroupAddVM(emailGroup, Model?.EmailGroups != null && Model.EmailGroups.Any(el => el.Guid == emailGroup.Guid)));

        AccountList.Clear();
        foreach (var account in Accounts)
            AccountList.Add(new AccountAddVM(account, Model?.Accounts != null && (Model.AllUsers || Model.Accounts.Any(el => el.Login == account.Login))));
    }

    private void FromUiToModel(Preset target)
    {
        target.Name = Name;
        target.ConfirmationTime = ConfirmationTime;
        target.IncludeSnmp = IncludeSnmp;
        // Only the ticked rows are saved, in list order, as the original EmailGroup objects.
        target.EmailGroups = EmailGroupList.Where(el => el.IsSelect).Select(el => el.Model).ToList();
        target.AllUsers = AllUsers;
        // In all-users mode every account in the list is saved whatever its checkbox says;
        // otherwise only the ticked rows are saved.
        target.Accounts = target.AllUsers ? AccountList.Select(el => el.Model).ToList() : AccountList.Where(el => el.IsSelect).Select(el => el.Model).ToList();
    }

    #endregion
}

/// <summary>
/// Row for one email group. Name is copied once in the constructor, so later changes to Model.Name
/// are not reflected, and only IsSelect raises change notifications.
/// </summary>
public class EmailGroupAddVM : INotifyPropertyChanged
{
    public EmailGroup Model { get; set; }

    public string Name { get; set; }

    private bool m_isSelect;
    public bool IsSelect
    {
        get => m_isSelect;
        set
        {
            if (value != m_isSelect)
            {
                m_isSelect = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelect)));
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public EmailGroupAddVM()
    {
    }

    public EmailGroupAddVM(EmailGroup model, bool isSelect)
    {
        Model = model;
        Name = model.Name;
        IsSelect = isSelect;
    }
}

/// <summary>
/// Row for one account, built the same way as EmailGroupAddVM. Only IsSelect notifies the view.
/// </summary>
public class AccountAddVM : INotifyPropertyChanged
{
    public Account Model { get; set; }

    public string Name { get; set; }

    private bool m_isSelect;
    public bool IsSelect
    {
        get => m_isSelect;
        set
        {
            if (value != m_isSelect)
            {
                m_isSelect = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelect)));
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public AccountAddVM()
    {
    }

    public AccountAddVM(Account model, bool isSelect)
    {
        Model = model;
        // The row shows the login, which is also the key FromModelToUi uses to match model
        // accounts.
        Name = model.Login;
        IsSelect = isSelect;
    }
}
