using System.Security.Authentication;
using GALVETIX.Shared.Notifications.OAuth;

namespace GALVETIX.Shared.Smtp
{
	/// <summary>
	/// Settings of the outgoing mail server that notifications are sent through.
	/// </summary>
	public class SmtpProperties
	{
		public string Sender { get; set; } = string.Empty;
		public string SmtpServer { get; set; } = string.Empty;
		public int SmtpPort { get; set; }
		public SmtpAuthType SmtpLogonType { get; set; }
		public string SmtpLogin { get; set; } = string.Empty;
		public string SmtpPassword { get; set; } = string.Empty;
		public bool UseSSL { get; set; }

		/// <summary>
		/// Client id of the application registered at the OAuth provider.
		/// </summary>
		public string OAuthClientId { get; set; } = string.Empty;

		/// <summary>
		/// Secret of the application registered at the OAuth provider.
		/// </summary>
		public string OAuthSecretKey { get; set; } = string.Empty;

		/// <summary>
		/// Provider that issues the OAuth tokens for the mailbox.
		/// </summary>
		public OAuthProviders OAuthProvider { get; set; }

		public SmtpEncrypt SmtpEcrypt { get; set; }
	}
}
