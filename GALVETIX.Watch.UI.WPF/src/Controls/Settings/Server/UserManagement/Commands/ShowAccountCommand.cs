/*
 * Shows one account in view mode in its own window and lets the caller await that window. Execute
 * completes once the callback given to ShowWindow releases a semaphore that starts at zero.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands
{
    public class ShowAccountCommand
    {
        private readonly AccountDescriptor m_account;
        private SemaphoreSlim m_waiter;

        /// <summary>
        /// Команда открытия окна просмотра аккаунта
        /// </summary>
        public ShowAccountCommand(AccountDescriptor account)
        {
            m_account = account;
        }

        public async Task Execute(Window owner, System.Func<Task> onOk = null)
        {
            // The onOk callback is handed to AccountControl; this class never invokes it itself.
            var control = new AccountControl(m_account, false, false, ViewMode.View, onOk);

            m_waiter?.Dispose();
            m_waiter = new SemaphoreSlim(0);

            Services.Windows.ShowWindow(control, Services.Windows.WindowType.UM_SHOW_ACCOUNT, m_account, owner, (sender, args) => { m_waiter.Release(); });
            await m_waiter.WaitAsync();
            m_waiter.Dispose();
        }
    }
}
