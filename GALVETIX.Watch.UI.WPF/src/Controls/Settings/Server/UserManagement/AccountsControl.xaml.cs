/*
 * Shows the server's accounts in a grid and offers commands to add, edit, delete, ban or unban
 * accounts and to forget their devices. The DataContext must be a DeviceServerWatch. Once the
 * template is applied, the accounts are fetched from its account service. The signed-in user's
 * role then picks an AccountManagementStrategy, which decides whether each command is available
 * and carries out the action. While loaded, the control listens to the service's change and ban
 * events, refetches the whole list on each one and reselects the row that was selected before. The
 * Loaded and Unloaded handlers pair subscribing with unsubscribing, and unsubscribing also stops
 * the service.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    /// <summary>
    /// Interaction logic for AccountsControl.xaml
    /// </summary>
    public class AccountsControl : Control
    {
        #region Data

        /// <summary>
        /// Taken from the template part PART_AccountsGrid in OnApplyTemplate; the command handlers
        /// read the selected or current account from it.
        /// </summary>
        private XGridControl m_accountsGrid;
        /// <summary>
        /// Chosen from the current user's role after a successful load in OnApplyTemplate. It is
        /// null until then, or when the role matches no case, and each Can method that consults it
        /// treats null as not allowed.
        /// </summary>
        private AccountManagementStrategy m_userHandler;
        /// <summary>
        /// Row handle of the first selected row, saved before a delete, a status change or a change
        /// notification, so that the following reload can select the same position again.
        /// </summary>
        private int m_lastSelectedRowHandle;
        private TableView m_view;

        #endregion

        #region Properties

        /// <summary>
        /// Null when the DataContext is anything other than a DeviceServerWatch.
        /// </summary>
        public DeviceServerWatch Server => DataContext as DeviceServerWatch;

        public Watch.Objects.Auth.Users.IUser CurrentUser => Server.ServerApi.UsersService.CurrentUser;

        /// <summary>
        /// LoadContent clears and refills this same collection rather than replacing it.
        /// </summary>
        public ObservableCollection<AccountDescriptor> Accounts { get; set; } = new ObservableCollection<AccountDescriptor>();

        public ICommand RowDoubleClickCommand { get; set; }

        // The grid's double click passes its current account: none while the grid is empty.
        private bool CanRowDoubleClick(object obj)
                => obj is AccountDescriptor;

        /// <summary>
        /// Reads the grid's current item rather than the command parameter. If the strategy allows
        /// editing that account, the edit flow opens. Otherwise, including while no strategy is
        /// chosen, the account is shown through ShowAccountCommand with this control's window as
        /// owner.
        /// </summary>
        private async void OnRowDoubleClick(object obj)
        {
            var acc = (AccountDescriptor)m_accountsGrid.CurrentItem;

            if (m_userHandler?.CanEdit(acc) == true)
                m_userHandler.OnEdit(acc);
            else
            {
                var cmd = new ShowAccountCommand(acc);
                await cmd.Execute(Window.GetWindow(this), null);
            }
        }

        public ICommand AddAccountCommand { get; set; }

        /// <summary>
        /// The strategy decides for the account passed as the parameter, which may be null when
        /// nothing is selected; with no strategy the command is disabled.
        /// </summary>
        private bool CanAddAccount(object obj)
        => m_userHandler?.CanAdd(obj as AccountDescriptor) ?? false;

        /// <summary>
        /// Acts on the grid's selected item rather than the command parameter; the edit, ban and
        /// forget-devices handlers do the same.
        /// </summary>
        private void OnAddAccount(object obj)
            => m_userHandler.OnAdd(m_accountsGrid.SelectedItem as AccountDescriptor);

        public ICommand EditAccountCommand { get; set; }

        private bool CanEditAccount(object obj)
            => m_userHandler?.CanEdit(obj as AccountDescriptor) ?? false;

        private void OnEditAccount(object obj)
            => m_userHandler.OnEdit(m_accountsGrid.SelectedItem as AccountDescriptor);

        public ICommand DeleteAccountCommand { get; set; }

        private bool CanDeleteAccountCommand(object obj)
            => m_userHandler?.CanRemove(obj as AccountDescriptor) ?? false;

        /// <summary>
        /// Saves the selected position before removing, so a later reload can select the row at
        /// that position, or the row above it when the deleted row was the last one. Example:
        /// deleting row 4 of five leaves handles 0 to 3, so handle 4 is invalid and row 3 is
        /// selected.
        /// </summary>
        private void OnDeleteAccountCommand(object obj)
        {
            var ids = m_accountsGrid.GetSelectedRowHandles();
            if (ids.Length != 0)
                m_lastSelectedRowHandle = ids[0];
            m_userHandler.OnRemove(obj as AccountDescriptor);
        }

        public ICommand BanAccountCommand { get; set; }

        private bool CanBanAccountCommand(object obj)
            => m_userHandler?.CanBan(obj as AccountDescriptor) ?? false;

        private void OnBanAccountCommand(object obj)
            => m_userHandler.OnBan(m_accountsGrid.SelectedItem as AccountDescriptor);

        public ICommand ChangeStatusCommand { get; set; }

        /// <summary>
        /// Returns false until the control is loaded. For a banned account it asks the strategy
        /// whether the account can be unbanned, otherwise whether it can be banned, so a single
        /// command toggles the status.
        /// </summary>
        private bool CanChangeStatus(object obj)
        {
            if (!IsLoaded)
                return false;
            
            var acc = obj as AccountDescriptor;
            return acc != null &&
                   (acc.IsBanned
                        ? m_userHandler?.CanUnban(acc)
                          ?? false
                        : m_userHandler?.CanBan(acc)
                          ?? false
                       );
        }

        /// <summary>
        /// Saves the selected position as delete does, then awaits either the unban or the ban,
        /// chosen by the account's current IsBanned flag.
        /// </summary>
        private async void OnChangeStatusCommand(object obj)
        {
            var ids = m_accountsGrid.GetSelectedRowHandles();
            if (ids.Length != 0)
                m_lastSelectedRowHandle = ids[0];

            var acc = (AccountDescriptor)obj;

            if (acc.IsBanned)
                await m_userHandler.OnUnban(acc);
            else
                await m_userHandler.OnBan(acc);
        }

        public ICommand ForgetAllDevicesCommand { get; set; }

        private bool CanForgetAllDevices(object obj)
            => m_userHandler?.CanForgetAllDevices(obj as AccountDescriptor) ?? false;

        private void OnForgetAllDevices(object obj)
            => m_userHandler.OnForgetAllDevices(m_accountsGrid.SelectedItem as AccountDescriptor);

        public ICommand PrintCommand { get; set; }

        private bool CanPrint(object obj) => false;

        private void OnPrint(object obj)
        {
        }

        #endregion

        #region Construction

        public AccountsControl()
        {
            // Only the old server is released here; the Loaded handler subscribes to the current
            // one.
            this.DataContextChanged
                += (sender, args) => UnSubscribe(args.OldValue as DeviceServerWatch);

            // Detaches from the service and sets every button's Command to null, so the buttons no
            // longer run this control's commands while it is out of the visual tree.
            this.Unloaded
                += (sender, args) =>
                {
                    UnSubscribe(Server);
                    foreach (var button in VisualHelper.FindChildren<ButtonBase>(this))
                        button.Command = null;
                };

            // Unsubscribing first keeps the handlers from being attached twice and restarts the
            // service after Stop. ClearValue removes the local null that was set on unload, so any
            // Command value supplied by the template or a style applies again.
            this.Loaded
                += (sender, args) =>
                {
                    UnSubscribe(Server);
                    Subscribe(Server);

                    foreach (var button in VisualHelper.FindChildren<ButtonBase>(this))
                        button.ClearValue(ButtonBase.CommandProperty);
                };

            // The commands are created in the constructor, so they already exist when the
            // template's bindings read them.
            InitCommands(); 
        }


        #endregion

        #region Methods

        /// <summary>
        /// Runs each time the template is applied. It moves the KeyUp handler to the new grid part,
        /// best-fits the columns when the view loads or its source updates, and loads the accounts.
        /// Only if the load succeeds does it pick the strategy.
        /// </summary>
        public override async void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Detaches from the previous grid so that a replaced template no longer calls into
            // this control.
            if (m_accountsGrid != null)
                m_accountsGrid.KeyUp -= AccountsGridOnKeyUp;

            m_accountsGrid = GetTemplateChild("PART_AccountsGrid") as XGridControl;
            // Removing before adding keeps a single handler attached when the same grid is
            // returned again.
            m_accountsGrid.KeyUp -= AccountsGridOnKeyUp;
            m_accountsGrid.KeyUp += AccountsGridOnKeyUp;

            m_view = m_accountsGrid.View as TableView;
            m_view.SourceUpdated
                += (sender, args) =>
                {
                    m_view.BestFitColumns();
                };
            m_view.Loaded
                += (sender, args) =>
                {
                    m_view.BestFitColumns();
                };

            try
            {
                await LoadContent();
            }
            catch (Exception e)
            {
                // A failed load is shown in the grid as the view's runtime string for the
                // Exception id: the resource message followed by the error text. Returning here
                // leaves the strategy unchanged, so after a failed first load every
                // strategy-backed command stays disabled.
                if (m_accountsGrid.View.RuntimeLocalizationStrings == null)
                    m_accountsGrid.View.RuntimeLocalizationStrings = new GridRuntimeStringCollection();
                m_accountsGrid.View.RuntimeLocalizationStrings.Add(
                    new RuntimeStringIdInfo(GridControlRuntimeStringId.Exception,
                                            $"{Properties.Resources.AG_cantLoadAccs}{Environment.NewLine}" + e.Message)
                );
                return;
            }

            // Selects the strategy from the signed-in user's role. If the current account is
            // missing from the list, or its role is other than Administrator or User, no strategy
            // is picked and the account commands stay disabled.
            m_userHandler = Accounts.FirstOrDefault(x => x.Profile.IsEquals(CurrentUser.Account))?.Profile.Role switch
                                {
                                    Watch.Objects.Auth.Users.UserRole.Administrator =>
                                        AccountManagementStrategy.ForAdmin(Server, () => Window.GetWindow(this)),
                                    Watch.Objects.Auth.Users.UserRole.Standard =>
                                        AccountManagementStrategy.ForUser(Server, () => Window.GetWindow(this)),
                                    _ => null
                                };
        }

        /// <summary>
        /// The Delete and Insert keys run the delete and add commands on the selected item, with
        /// the same availability checks as the buttons.
        /// </summary>
        private void AccountsGridOnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete && DeleteAccountCommand.CanExecute(m_accountsGrid.SelectedItem))
                DeleteAccountCommand.Execute(m_accountsGrid.SelectedItem);
            if (e.Key == Key.Insert && AddAccountCommand.CanExecute(m_accountsGrid.SelectedItem))
                AddAccountCommand.Execute(m_accountsGrid.SelectedItem);
        }

        void InitCommands()
        {
            RowDoubleClickCommand = CommandHelper.Instance.NewCmd(OnRowDoubleClick, CanRowDoubleClick);
            AddAccountCommand = CommandHelper.Instance.NewCmd(OnAddAccount, CanAddAccount);
            EditAccountCommand = CommandHelper.Instance.NewCmd(OnEditAccount, CanEditAccount);
            DeleteAccountCommand = CommandHelper.Instance.NewCmd(OnDeleteAccountCommand, CanDeleteAccountCommand);
            BanAccountCommand = CommandHelper.Instance.NewCmd(OnBanAccountCommand, CanBanAccountCommand);
            ChangeStatusCommand = CommandHelper.Instance.NewCmd(OnChangeStatusCommand, CanChangeStatus);
            ForgetAllDevicesCommand = CommandHelper.Instance.NewCmd(OnForgetAllDevices, CanForgetAllDevices);
            PrintCommand = CommandHelper.Instance.NewCmd(OnPrint, CanPrint);
        }

        /// <summary>
        /// Fetches all accounts and replaces the list. It then reselects by the saved row handle:
        /// that handle if it is still valid, else the handle one above it, else nothing.
        /// </summary>
        private async Task LoadContent()
        {
            m_accountsGrid.ItemsSourceChanged +=
                (sender, args) =>
                {
                    m_accountsGrid.SelectItem(1);
                };
            m_accountsGrid.SourceUpdated +=
                (sender, args) =>
                {
                    m_accountsGrid.SelectItem(1);
                };

            // Clears the list before the fetch completes, so the grid is empty while it waits and
            // stays empty if the fetch fails, and again once it completes, so a load that overlaps
            // this one cannot leave its accounts in the list as well.
            Accounts.Clear();
            var accountInfos = await Server.ServerApi.AccountService.GetAccountsAsync();
            Accounts.Clear();
            foreach (var accountInfo in accountInfos)
            {
                Accounts.Add(new AccountDescriptor(accountInfo.Acc, accountInfo.ChangeLog));
            }

            object item = null;
            if (m_accountsGrid.IsValidRowHandle(m_lastSelectedRowHandle))
                item = m_accountsGrid.VisibleItems[m_lastSelectedRowHandle];
            else if (m_accountsGrid.IsValidRowHandle(m_lastSelectedRowHandle - 1))
                item = m_accountsGrid.VisibleItems[m_lastSelectedRowHandle - 1];

            // Both are set so that the commands reading SelectedItem and the double click reading
            // CurrentItem see the same account; item may be null.
            m_accountsGrid.SelectedItem = item;
            m_accountsGrid.CurrentItem = item;
        }

        /// <summary>
        /// Removing before adding keeps each handler attached once, even if Subscribe runs twice.
        /// Ban notifications share the change handler, so a ban also reloads the list. The service
        /// is started only after the handlers are in place.
        /// </summary>
        private void Subscribe(DeviceServerWatch server)
        {
            server.ServerApi.AccountService.AccountsChanged -= AccountService_AccountsChanged;
            server.ServerApi.AccountService.AccountsChanged += AccountService_AccountsChanged;
            server.ServerApi.AccountService.AccountBanned -= AccountService_AccountsChanged;
            server.ServerApi.AccountService.AccountBanned += AccountService_AccountsChanged;
            server.ServerApi.AccountService.Start();
        }

        /// <summary>
        /// Accepts null, because the DataContextChanged handler passes the old value whatever it
        /// was; besides detaching the handlers, it stops the service.
        /// </summary>
        private void UnSubscribe(DeviceServerWatch server)
        {
            if (server != null)
            {
                server.ServerApi.AccountService.AccountsChanged -= AccountService_AccountsChanged;
                server.ServerApi.AccountService.AccountBanned -= AccountService_AccountsChanged;
                server.ServerApi.AccountService.Stop();
            }
        }

        /// <summary>
        /// Saves the selected position before reloading, so the same row, or the one above it, is
        /// selected afterwards.
        /// </summary>
        private async void AccountService_AccountsChanged(object sender, EventArgs e)
        {
            var ids = m_accountsGrid.GetSelectedRowHandles();
            if (ids.Length != 0)
                m_lastSelectedRowHandle = ids[0];
            try
            {
                await LoadContent();
            }
            catch (Exception ex)
            {
                // As on the first load, a failed fetch is shown through the grid's exception text.
                if (m_accountsGrid.View.RuntimeLocalizationStrings == null)
                    m_accountsGrid.View.RuntimeLocalizationStrings = new GridRuntimeStringCollection();
                m_accountsGrid.View.RuntimeLocalizationStrings.Add(
                    new RuntimeStringIdInfo(GridControlRuntimeStringId.Exception,
                                            $"{Properties.Resources.AG_cantLoadAccs}{Environment.NewLine}" + ex.Message)
                );
            }
        }

        #endregion
    }
}
