/*
 * Contract for a session user that exposes its Account and SessionId, with sign-in, sign-out,
 * device and account update operations.
 */
using GALVETIX.Watch.Objects.Auth.Accounts;

namespace GALVETIX.Watch.Objects.Auth.Users
{
    public interface IUser
    {
        Account Account { get; }

        int SessionId { get; }

        void Signin(UserCredentials creds, Device device);

        void Signout();

        void UpdateDeviceInfo(Device device);

        void UpdateAccount();
    }
}
