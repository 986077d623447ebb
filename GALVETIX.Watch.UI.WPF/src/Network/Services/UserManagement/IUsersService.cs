/*
 * Gives the user list asynchronously and the current user directly. It raises one event for
 * changes to the user set and another for a single user, and Start and Stop bracket its active
 * period.
 */
using System;
using GALVETIX.Watch.Objects.Auth.Users;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network.Services.UserManagement
{
	public interface IUsersService
	{
		event EventHandler<UsersChangedEventArgs> UsersChanged;

		event EventHandler<UserChangedEventArgs> UserChanged;

		Task<IEnumerable<UserDto>> GetUsers();
		IUser CurrentUser { get; }

		void Start();

		void Stop();
	}
}
