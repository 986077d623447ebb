/*
 * Signs a user in and out through a Client, using synchronous request/response commands, and keeps
 * the account and session id that result. Sign-in fetches an RSA public key first, sends it with
 * the credentials, then on success stores the profile and session, notifies the client and tries
 * to update the device's push provider. A session id of -1 means no active session.
 */
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using System;
using System.Security.Cryptography;

namespace GALVETIX.Watch.ClientAPI
{
    internal class RemoteUser : IUser
    {
        private readonly Client m_client;

        private int m_sessionId = -1;
        private Account m_account = null;

        public Account Account { get => m_account; private set => m_account = value; }
        public int SessionId { get => m_sessionId; private set => m_sessionId = value; }

        internal RemoteUser(Client client)
        {
            m_client = client;
        }

        public void Signin(UserCredentials creds, Device device)
        {
            var pkeyResponse = 
                m_client.ExecuteSyncCommand<LoginPKeyRequest, LoginPKeyResponse>(new LoginPKeyRequest());
            var rsa = new RSACryptoServiceProvider();
            // The key from the first round trip goes into LoginRequest, so the two requests must
            // run in this order.
            rsa.ImportParameters(pkeyResponse.PKey);

            var loginResponse = m_client.ExecuteSyncCommand<LoginRequest, LoginResponse>(new LoginRequest(creds.Login, creds.Password, device.DeviceId, device.DeviceType, device.Name, rsa));
            if (loginResponse.Status == LoginStatus.Success)
            {
                Account = loginResponse.Profile;
                SessionId = loginResponse.SessionID;

                // Runs after Account and SessionId are set, so handlers see the new session.
                m_client.ClientConnectedChanged(this, null);

                // A failed device update is swallowed so it cannot undo the login.
                try
                {
                    var update = new ClientDeviceUpdateRequest { Id = device.Id, PushProvider = device.PushProvider };
                    m_client.ExecuteSyncCommand<ClientDeviceUpdateRequest, ClientDeviceUdpateResponse>(update);
                }
                catch { }// Не страшно, что не отправили
            }
            else
            {
                SessionId = -1;
                throw new SigninException(loginResponse);
            }
        }

        public void UpdateDeviceInfo(Device device)
        {
            var update = new ClientDeviceUpdate2Request { Device = device };
            m_client.ExecuteSyncCommand<ClientDeviceUpdate2Request, ClientDeviceUdpate2Response>(update);
        }

        public void UpdateAccount()
        {
            var response = m_client.ExecuteSyncCommand<ClientAccountUpdateRequest, ClientAccountUpdateResponse>(new ClientAccountUpdateRequest());
            // Account is null until a sign-in succeeds, so calling this earlier throws
            // NullReferenceException.
            Account.Email = response.Email;
            Account.Guid = response.Guid;
        }

        public void Signout()
        {
            try
            {
                if (SessionId != -1)
                {
                    m_client.ExecuteSyncCommand<LogoutRequest, LogoutResponse>(new LogoutRequest(SessionId));
                }
            }
            catch { }

            // Reset even when the logout request failed.
            SessionId = -1;
        }
    }
}
