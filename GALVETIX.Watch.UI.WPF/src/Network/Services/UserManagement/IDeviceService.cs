/*
 * Asks for all devices linked to an account to be forgotten and yields an integer when the task
 * completes.
 */
using System.Threading.Tasks;
using GALVETIX.Watch.Objects.Auth.Accounts;

namespace GALVETIX.Watch.UI.WPF.Network.Services.UserManagement
{
	public interface IDeviceService
	{
		Task<int> ForgetAllDevices(Account profile);
	}
}
