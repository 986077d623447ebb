/*
 * Runs the ban-issuing flow for one account as an awaitable operation. Execute loads all accounts
 * from the account service, builds an IssueBanControl around a fresh Ban and shows it in a window.
 * It completes only after that window's callback fires. Ban and Subject hold the objects from the
 * most recent run.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GALVETIX.Watch.UI.WPF.Network.Services.UserManagement;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands
{
    public class IssueBanCommand
    {
        private readonly IAccountService m_serverApiAccountService;
        private readonly Account m_issuer;
        private readonly Account m_subject;
        private SemaphoreSlim m_waiter;
        public Ban Ban { get; private set; }
        public Account Subject { get; private set; }

        public IssueBanCommand(IAccountService serverApiAccountService, Account issuer, Account initialSubject)
        {
            m_serverApiAccountService = serverApiAccountService;
            m_issuer = issuer;
            m_subject = initialSubject;
        }

        public async Task Execute(Window owner, System.Func<Task> onOk = null, System.Action onUndo = null)
        {
            var accounts = await m_serverApiAccountService.GetAccountsAsync();
            Subject = m_subject;
            Ban = new Ban();

            // The candidate list leaves out the issuer and every account whose descriptor already
            // reports IsBanned.
            var control =
                new IssueBanControl(Ban, m_issuer, m_subject, accounts
                    .Where(x => !x.Acc.IsEquals(m_issuer) && !new AccountDescriptor(x.Acc, x.ChangeLog).IsBanned)
                    .Select(x1 => x1.Acc), onOk, onUndo);

            m_waiter?.Dispose();
            // A count of 0 makes WaitAsync wait until the callback given to ShowWindow calls
            // Release. Any semaphore left over from an earlier call is disposed first.
            m_waiter = new SemaphoreSlim(0);

            Services.Windows.ShowWindow(control, Services.Windows.WindowType.UM_SHOW_BAN_ACCOUNT, m_subject, owner, (sender, args) => { m_waiter.Release(); });
            await m_waiter.WaitAsync();
            m_waiter.Dispose();
        }
    }
}
