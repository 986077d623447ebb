/*
 * Runs the client's forget-all-devices call for an account on the thread pool and returns its
 * integer result.
 */
using System.Threading.Tasks;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth.Accounts;

namespace GALVETIX.Watch.UI.WPF.Network.Services.UserManagement
{
    public class DeviceService : IDeviceService
    {
        private readonly Client m_client;

        public DeviceService(Client client)
        {
            m_client = client;
        }

        public Task<int> ForgetAllDevices(Account profile)
        {
            return Task.Run(() => m_client.ForgetAllDevices(profile));
        }

    }
}
