using System.Security.Authentication;
using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Notifications.Pop3;

namespace GALVETIX.Shared.Pop3
{
	/// <summary>
	/// Settings of the incoming mail server whose mailbox is checked for replies.
	/// </summary>
	public class IncomingEmailProperties
	{
		public string Server { get; set; } = string.Empty;
		public int Port { get; set; }
		public bool UseSSL { get; set; }
		public SslProtocols SslProtocols { get; set; }

		/// <summary>
		/// Period of the mailbox check, in seconds.
		/// </summary>
		public int CheckTime { get; set; }
		public string Login { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;
		public Pop3AuthType LogonType { get; set; }
		public IncomingEmailProtocol Protocol { get; set; }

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
	}
}
