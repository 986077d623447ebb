using System;
using System.Threading.Tasks;
using MailKit.Security;

namespace GALVETIX.Shared.Notifications.OAuth
{
	/// <summary>
	/// Signs a mailbox in at its OAuth provider and hands the access token to the mail clients as an OAUTH2 (XOAUTH2) login.
	/// </summary>
	public class BaseAuthenticator
	{
		private BaseAuthenticator(EmailDirection direction, OAuthProviders provider, string clientId, string secretKey, string email)
		{
			Direction = direction;
			Provider = provider;
			ClientId = clientId;
			SecretKey = secretKey;
			Email = email;
		}

		public EmailDirection Direction { get; }
		public OAuthProviders Provider { get; }
		public string ClientId { get; }
		public string SecretKey { get; }
		public string Email { get; }

		/// <summary>
		/// Access token of the last successful sign-in; null until ConnectAsync completes.
		/// </summary>
		public string AccessToken { get; private set; }

		public static BaseAuthenticator Create(EmailDirection direction, OAuthProviders provider, string clientId, string secretKey, string email)
		{
			return new BaseAuthenticator(direction, provider, clientId, secretKey, email);
		}

		/// <summary>
		/// Signs the mailbox in at the provider and keeps the access token it issues.
		/// </summary>
		public async Task ConnectAsync()
		{
			AccessToken = await OAuthSignInService.GetAccessTokenAsync(Provider, ClientId, SecretKey, Email, Direction);
		}

		/// <summary>
		/// The OAUTH2 login that carries the access token to the mail server.
		/// </summary>
		internal SaslMechanism GetSaslMechanism()
		{
			if (string.IsNullOrEmpty(AccessToken))
				throw new InvalidOperationException("The mailbox is not signed in at its OAuth provider.");
			return new SaslMechanismOAuth2(Email, AccessToken);
		}
	}
}
