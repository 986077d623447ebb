/*
 * Builds the account-management strategy for an ordinary user. The only allowed action is editing
 * the user's own account, with the role and connection settings locked. Every other action has a
 * predicate that returns false and a handler that does nothing.
 */
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Role
{
    internal class UserManagement
    {
        private readonly DeviceServerWatch m_server;

        private readonly Func<Window> m_getOwner;


        private Objects.Auth.Users.IUser CurrentUser => m_server.ServerApi.UsersService.CurrentUser;


        internal UserManagement(DeviceServerWatch server, Func<Window> getOwner)
        {
            m_server = server;
            m_getOwner = getOwner;
        }


        internal AccountManagementStrategy Get()
        {
            return UserManagementBuilder
                .Initialize()
                .OnAdd(o => false, o => { return; })
                .OnEdit(o => o.Profile.IsEquals(CurrentUser.Account), async o =>
                {
                    // Both flags are false, so the dialog keeps the role and connection fields
                    // read-only for this user.
                    var cmd = new EditAccountCommand(o, false, false);

                    await cmd.Execute(m_getOwner(), onOk: async
                        () =>
                    {
                        // Sends the edited copy and its change flags to the server; an exception
                        // here propagates to AccountControl, which shows it and keeps the dialog
                        // open.
                        await m_server.ServerApi.AccountService.ChangeAccount(cmd.Result, cmd.Change);
                    });
                })
                .OnRemove(o => false, o => { return; })
                .OnBan(o => false, o => { return Task.CompletedTask; })
                .OnUnban(o => false, o => { return Task.CompletedTask; })
                .OnForgetAllDevices(o => false, o => { return; })
                .Build();
        }
    }
}
