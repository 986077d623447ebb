/*
 * Opens an add-account window for a new blank account and waits asynchronously until that window
 * closes. Execute creates the Account and exposes it through the Account property, so the onOk
 * callback can read what the user entered. It then shows the account in an AccountControl in Add
 * mode and suspends on a semaphore that the window-closed handler releases.
 */
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using static GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl.AccountControl;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands
{
    public class AddAccountCommand
    {
        private bool m_canEditRole;
        private readonly bool m_canEditConn;

        private SemaphoreSlim m_waiter;


        public Account Account { get; private set; }


        public AddAccountCommand(bool canEditRole, bool canEditConn)
        {
            m_canEditRole = canEditRole;
            m_canEditConn = canEditConn;
        }


        public async Task Execute(Window owner, Func<Task> onOk = null)
        {
            // The new account gets a fresh Guid, an empty login and an empty password hash, the
            // current time and the Standard role; the other arguments are passed as they stand.
            var account = new Account(Guid.NewGuid(), string.Empty, string.Empty, Time.DateTimeEx.Now, Objects.Auth.Users.UserRole.Standard, 1, null, false);
            // Set before the window opens, so onOk reads this same object after the user has
            // filled it in.
            Account = account;

            var c = new AccountControl(new AccountDescriptor(account, null), m_canEditRole, m_canEditConn, ViewMode.Add, onOk);

            if (m_waiter != null)
            {
                m_waiter.Dispose();
            }

            // Initial count is zero, so WaitAsync below suspends until the close handler calls
            // Release.
            m_waiter = new SemaphoreSlim(0);

            Services.Windows.ShowWindow(c, Services.Windows.WindowType.UM_ADD_ACCOUNT, account, owner,
                (sender, args) => { m_waiter.Release(); });

            await m_waiter.WaitAsync();
            m_waiter.Dispose();
        }
    }
}
