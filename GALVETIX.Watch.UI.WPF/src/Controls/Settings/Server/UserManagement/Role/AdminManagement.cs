/*
 * Builds the account-management strategy for an administrator, with all six actions enabled under
 * predicates. Add and edit open the account dialog, and their onOk callbacks make the
 * AccountService call, so a server error appears in the dialog's error text and the window stays
 * open. Remove and ban are refused for the current user's own account. Unban and
 * forget-all-devices call the server directly and report failures in message boxes. Each handler
 * asks m_getOwner for the owner window at the time it runs.
 */
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Role
{
    internal class AdminManagement
    {
        private readonly DeviceServerWatch m_server;

        private readonly Func<Window> m_getOwner;


        internal AdminManagement(DeviceServerWatch server, Func<Window> getOwner)
        {
            m_server = server;
            m_getOwner = getOwner;
        }


        /// <summary>
        /// Read through the server API on every access rather than cached, so checks use whoever is
        /// logged in at that moment.
        /// </summary>
        private Objects.Auth.Users.IUser CurrentUser => m_server.ServerApi.UsersService.CurrentUser;


        internal AccountManagementStrategy Get()
        {
            return UserManagementBuilder
                .Initialize()

                .OnAdd
                (o => true, async o =>
                {
                    // Administrators may set both the role and the connection settings of a new
                    // account.
                    var cmd = new AddAccountCommand(true, true);

                    await cmd.Execute(
                        m_getOwner(),
                        onOk: async () =>
                        {
                            // cmd.Account is the object the dialog edited, so the server receives
                            // the values the user entered.
                            await m_server.ServerApi.AccountService.CreateAccount(cmd.Account);
                        });
                })

                .OnEdit
                (o => o != null, async o =>
                {
                    // The role is editable for the administrator's own account or for any
                    // non-administrator. Another administrator's account, for example, gives
                    // false.
                    bool canEditRole = o.Profile.IsEquals(CurrentUser.Account) || o.Profile.Role != Objects.Auth.Users.UserRole.Administrator;

                    var cmd = new EditAccountCommand(o, canEditRole, true);

                    await cmd.Execute(m_getOwner(), onOk: async
                        () =>
                    {
                        await m_server.ServerApi.AccountService.ChangeAccount(cmd.Result, cmd.Change);

                        // The descriptor takes the edited profile only after ChangeAccount
                        // returns; if it throws, this line is skipped and the displayed profile
                        // stays as it was.
                        o.Profile = cmd.Result;
                    });
                })

                .OnRemove
                (o => o != null && !o.Profile.IsEquals(CurrentUser.Account), async o =>
                {
                    // Reached only for an account other than the current user's, because of the
                    // predicate above.
                    var cmd = new DeleteAccountCommand(o);

                    await cmd.Execute(m_getOwner(),
                        onOk: async () =>
                        {
                            await m_server.ServerApi.AccountService.Forget(o.Profile);
                        });
                })

                .OnBan
                (o => o != null && !o.Profile.IsEquals(CurrentUser.Account), async x =>
                {
                    // The ban command gets the account service, the issuing administrator's
                    // account and the target profile.
                    var cmd = new IssueBanCommand(m_server.ServerApi.AccountService, CurrentUser.Account, x.Profile);

                    // onUndo sets IsActive back to the inverse of IsBanned for the row.
                    await cmd.Execute(m_getOwner(),
                        onOk: async () =>
                        {
                            await m_server.ServerApi.AccountService.Ban(cmd.Ban, cmd.Subject);
                        },
                        onUndo: () => { x.IsActive = !x.IsBanned; });
                })

                .OnUnban
                (o => true, async o =>
                {
                    try
                    {
                        // Unbans with an empty string argument and the current time; any exception
                        // is shown in an error dialog and not rethrown.
                        await m_server.ServerApi.AccountService.Unban(CurrentUser.Account, o.Profile, string.Empty, Time.DateTimeEx.Now);
                    }
                    catch (Exception exc)
                    {
                        MessageBoxCustomWindow.ShowCompositeConsoleDialog(m_getOwner(), new AM_accUnblockError().ProvideBinding(), exc);
                    }
                })

                .OnForgetAllDevices
                (o => true, async o =>
                {
                    try
                    {
                        var info = new Info().ProvideBinding();

                        // The count of forgotten devices decides the message. For example, 0 shows
                        // the no-devices information box, and 3 shows the devices-forgotten text
                        // formatted with 3.
                        int result = await m_server.ServerApi.DeviceService.ForgetAllDevices(o.Profile);
                        if (result == 0)
                        {
                            MessageBoxCustomWindow.ShowCompositeConsoleDialog(m_getOwner(),
                                info, new Acc_noDevicesFound().ProvideBinding(), MessageBoxWindowType.Information);
                            return;
                        }

                        // The same formatted text is also passed as a function, so the dialog can
                        // produce the message again when it needs to.
                        MessageBoxCustomWindow.ShowCompositeConsoleDialog(m_getOwner(), info, string.Format(Properties.Resources.Acc_devicesForgotten, result),
                            getCultureMessageFunc: () => string.Format(Properties.Resources.Acc_devicesForgotten, result));
                    }
                    catch (Exception exc)
                    {
                        MessageBoxCustomWindow.ShowCompositeConsoleDialog(m_getOwner(), new Acc_cantForgetAllDevices().ProvideBinding(), exc);
                    }
                })

                .Build();
        }


        private string Unwrap(Exception ex)
        {
            // GetBaseException returns the innermost exception, so wrapped server errors report
            // their root message.
            return ex.GetBaseException().Message;
        }
    }
}
