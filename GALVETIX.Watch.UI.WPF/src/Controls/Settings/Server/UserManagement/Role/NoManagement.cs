/*
 * Builds the account-management strategy for a role with no account rights: every predicate
 * returns false and every handler does nothing. The server and owner-window arguments are stored,
 * but the strategy built here uses neither of them.
 */
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Role
{
    internal class NoManagement
    {
        private readonly DeviceServerWatch m_server;

        private readonly Func<Window> m_getOwner;


        internal NoManagement(DeviceServerWatch server, Func<Window> getOwner)
        {
            m_server = server;
            m_getOwner = getOwner;
        }


        private Objects.Auth.Users.IUser CurrentUser => m_server.ServerApi.UsersService.CurrentUser;


        /// <summary>
        /// Add, edit, remove and forget handlers are Actions and just return; ban and unban are
        /// Func&lt;AccountDescriptor, Task&gt;, so they return Task.CompletedTask.
        /// </summary>
        internal AccountManagementStrategy Get()
        {
            return UserManagementBuilder
                .Initialize()
                .OnAdd(o => false, o => { return; })
                .OnEdit(o => false, o => { return; })
                .OnRemove(o => false, o => { return; })
                .OnBan(o => false, o => { return Task.CompletedTask; })
                .OnUnban(o => false, o => { return Task.CompletedTask; })
                .OnForgetAllDevices(o => false, o => { return; })
                .Build();
        }
    }
}
