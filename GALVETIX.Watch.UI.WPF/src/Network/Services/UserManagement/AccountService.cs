/*
 * Wraps the client's account API: it keeps a cached list of extended account info that server
 * pushes replace, and re-raises account changes and bans on the WPF dispatcher at background
 * priority. Start subscribes to the client and empties the cache; GetAccountsAsync loads the cache
 * from the server only when it is empty; the other methods run blocking client calls on the thread
 * pool.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Network.Services.UserManagement
{
    public class AccountService : IAccountService
    {
        private readonly Client m_client;
        private SyncList<AccountExtendedInfo> m_accounts;

        public AccountService(Client client)
        {
            m_client = client;
        }

        public void Start()
        {
            // Removing first keeps a repeated Start from attaching each handler twice; removing a
            // handler that is not attached does nothing.
            Stop();
            // Emptying the cache makes the next GetAccountsAsync load it from the server.
            m_accounts = null;
            m_client.AccountsChanged += m_client_accountsChanged;
            m_client.AccountBanned += m_client_accountBanned;
        }

        public void Stop()
        {
            m_client.AccountsChanged -= m_client_accountsChanged;
            m_client.AccountBanned -= m_client_accountBanned;
        }

        public event EventHandler AccountsChanged;

        private void OnAccountsChanged()
        {
            if (AccountsChanged != null)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    AccountsChanged?.Invoke(this, EventArgs.Empty)));
            }
        }

        public event EventHandler<AccountBannedEventArgs> AccountBanned;

        private void OnAccountBanned(AccountBannedEventArgs ea)
        {
            if (AccountBanned != null)
            {
                // A ban is added to the cached change log only if the cache is loaded and no entry
                // has the ban's date, so the same ban arriving twice is logged once. None of this
                // runs while nobody listens to AccountBanned.
                var existing = m_accounts?.FirstOrDefault(el => el.Acc.Login == ea.BannedAccount.Login);
                if (existing != null && existing.ChangeLog.All(el => el.Timestamp != ea.Ban.Date))
                {
                    existing.ChangeLog.Add(new AccountOperationInfo(AccountOp.Ban, ea.Ban.Reason, ea.Ban.Date,
                        ea.Ban.Expire, ea.Ban.Source, ea.BannedAccount.Guid));
                }
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    AccountBanned?.Invoke(this, ea)));
            }
        }

        private void m_client_accountsChanged(object sender, AccountsChangedEventArgs e)
        {
            // Each push replaces the whole contents of the same list object instead of building a
            // new one.
            if (m_accounts == null)
                m_accounts = new SyncList<AccountExtendedInfo>();
            m_accounts.Clear();
            m_accounts.AddRange(e.Accounts);
            OnAccountsChanged();
        }

        private void m_client_accountBanned(object sender, AccountBannedEventArgs e)
        {
            OnAccountBanned(e);
        }

        public Task<IEnumerable<Account>> GetAccounts()
        {
            return Task.Run(() => m_client.LoadAccounts());
        }

        public async Task<IEnumerable<AccountExtendedInfo>> GetAccountsAsync()
        {
            if (m_accounts == null)
            {
                // The request gets a token that is cancelled after 3000 ms.
                var cancellation = new CancellationTokenSource(TimeSpan.FromMilliseconds(3000));
                var res = await m_client.ExecuteCommandAsync<GetAccountsExtendedRequest, GetAccountsExtendedResponse>(
                    new GetAccountsExtendedRequest(), cancellation.Token);
                m_accounts = new SyncList<AccountExtendedInfo>();
                m_accounts.AddRange(res.Items);
            }

            // Returns the cache object itself, so later pushes change what callers hold.
            return m_accounts;
        }

        public Task CreateAccount(Account newAccount)
        {
            return Task.Run(() => m_client.CreateAccount(newAccount));
        }

        public Task ChangeAccount(Account updated, AccountUpdateOptions options)
        {
            return Task.Run(() => m_client.UpdateAccount(updated, options));
        }

        public Task Ban(Ban ban, Account target)
        {
            return Task.Run(() => m_client.BanAccount(ban, target));
        }

        public Task Unban(Account doer, Account subject, string reason, DateTimeEx timestamp)
        {
            return Task.Run(() => m_client.UnbanAccount(doer, subject, reason, timestamp));
        }

        public Task Forget(Account target)
        {
            // Forgetting an account is an update with the IsDeleted option, not a separate call.
            return Task.Run(() => m_client.UpdateAccount(target, AccountUpdateOptions.IsDeleted));
        }
    }
}
