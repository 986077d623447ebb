/*
 * Passes the client's user-list and single-user change events on to its own subscribers, queued on
 * the WPF dispatcher at background priority, and loads users on the thread pool. Start calls Stop
 * first so that each client handler is attached only once, however often Start runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network.Services.UserManagement
{
    public class UsersService : IUsersService
    {
        private readonly Client m_client;
        public event EventHandler<UsersChangedEventArgs> UsersChanged;
        private void OnUsersChanged(IEnumerable<UserDto> users)
        {
            // The handlers are read again when the queued call runs, so removing every handler
            // before it runs leaves nothing to invoke.
            if (UsersChanged != null)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    UsersChanged?.Invoke(this, new UsersChangedEventArgs(users))));
            }
        }
        public event EventHandler<UserChangedEventArgs> UserChanged;
        private void OnUserChanged(UserDto user)
        {
            if (UserChanged != null)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    UserChanged?.Invoke(this, new UserChangedEventArgs(user))));
            }
        }
        public UsersService(Client clientApi)
        {
            m_client = clientApi;
        }

        public void Start()
        {
            Stop();
            m_client.UsersChanged += m_client_usersChanged;
            m_client.UserChanged += m_client_userChanged;
        }

        public void Stop()
        {
            m_client.UsersChanged -= m_client_usersChanged;
            m_client.UserChanged -= m_client_userChanged;
        }
        private void m_client_usersChanged(object sender, UsersChangedEventArgs e)
        {
            OnUsersChanged(e.Users);
        }
        private void m_client_userChanged(object sender, UserChangedEventArgs e)
        {
            OnUserChanged(e.User);
        }

        public System.Threading.Tasks.Task<IEnumerable<UserDto>> GetUsers()
        {
            return System.Threading.Tasks.Task.Run(() => m_client.LoadUsers());
        }

        /// <summary>
        /// Read from the client at each access, not cached.
        /// </summary>
        public IUser CurrentUser => m_client.User;
    }
}
