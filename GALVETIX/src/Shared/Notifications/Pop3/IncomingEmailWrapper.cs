using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Pop3;
using MailKit;
using MailKit.Security;

namespace GALVETIX.Shared.Notifications.Pop3
{
	/// <summary>
	/// A mail client for the incoming mail server (POP3 or IMAP) that checks the mailbox of the given settings.
	/// </summary>
	public abstract class IncomingEmailWrapper
	{
		private IncomingEmailProperties m_properties;
		private BaseAuthenticator m_authenticator;

		protected IncomingEmailWrapper(IncomingEmailProperties properties)
		{
			m_properties = properties;
		}

		public void Update(IncomingEmailProperties properties)
		{
			m_properties = properties;
		}

		/// <summary>
		/// Once set, the client signs in with the authenticator's OAuth token instead of the password.
		/// </summary>
		public void SetAuthenticator(BaseAuthenticator authenticator)
		{
			m_authenticator = authenticator;
		}

		private protected abstract MailService CreateClient();

		private protected abstract int GetMessagesCount(MailService client);

		/// <summary>
		/// Connects, signs in and counts the messages of the mailbox. A failure is reported in the result, not thrown.
		/// </summary>
		public MailboxStatus TestConnection()
		{
			try
			{
				using (var client = CreateClient())
				{
					client.SslProtocols = m_properties.SslProtocols;
					client.Connect(m_properties.Server, m_properties.Port, m_properties.UseSSL ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
					if (m_authenticator != null)
						client.Authenticate(m_authenticator.GetSaslMechanism());
					else
						Authenticate(client);
					var count = GetMessagesCount(client);
					client.Disconnect(true);
					return new MailboxStatus { Success = true, MessagesCount = count };
				}
			}
			catch (System.Exception e)
			{
				return new MailboxStatus { Success = false, ErrorMessage = e.Message };
			}
		}

		private void Authenticate(MailService client)
		{
			var login = m_properties.Login;
			var password = m_properties.Password;
			switch (m_properties.LogonType)
			{
				case Pop3AuthType.LOGIN:
					client.Authenticate(new SaslMechanismLogin(login, password));
					break;
				case Pop3AuthType.CRAM_MD5:
					client.Authenticate(new SaslMechanismCramMd5(login, password));
					break;
				case Pop3AuthType.NTLM:
					client.Authenticate(new SaslMechanismNtlm(login, password));
					break;
				default:
					client.Authenticate(login, password);
					break;
			}
		}
	}
}
