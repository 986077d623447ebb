/*
 * Manages server accounts asynchronously: it lists them in plain or extended form and creates,
 * changes, bans, unbans and forgets them. It raises events when accounts change or one is banned.
 * Start and Stop bracket the period when it is active.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Time;
using System.Threading.Tasks;
using GALVETIX.Watch.Objects.Auth.Accounts;

namespace GALVETIX.Watch.UI.WPF.Network.Services.UserManagement
{
	public interface IAccountService
	{
		event EventHandler AccountsChanged;
		event EventHandler<AccountBannedEventArgs> AccountBanned;

		Task<IEnumerable<Account>> GetAccounts();
		Task<IEnumerable<AccountExtendedInfo>> GetAccountsAsync();

		void Start();

		void Stop();

		Task CreateAccount(Account newAccount);

		Task ChangeAccount(Account updated, AccountUpdateOptions options);

		Task Ban(Ban ban, Account target);
		/// <summary>
		/// Ban gets its details in a Ban object, but Unban takes the acting account, the reason and
		/// the timestamp as separate arguments.
		/// </summary>
		Task Unban(Account source, Account target, string reason, DateTimeEx timestamp);

		Task Forget(Account account);
	}
}
