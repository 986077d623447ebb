// Stand-in for the OAuth sign-in services of the mail providers (Google, Microsoft), which can't be reached here.
// The real services sign the user in on the provider's web page and issue an access token for the mailbox; this one
// checks what the provider would check and issues the token itself: the provider, the client id, the mailbox, the mail
// direction and an expiry, signed with HMAC-SHA256 under the client's secret.
// It is compiled into GALVETIX (GALVETIX.csproj links this file).
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace GALVETIX.Shared.Notifications.OAuth
{
	internal static class OAuthSignInService
	{
		public static Task<string> GetAccessTokenAsync(OAuthProviders provider, string clientId, string secretKey, string email, EmailDirection direction)
		{
			if (provider != OAuthProviders.Google && provider != OAuthProviders.Microsoft)
				throw new NotSupportedException($"No OAuth sign-in for the provider {provider}.");
			if (string.IsNullOrEmpty(clientId))
				throw new ArgumentException("The client id is empty.", nameof(clientId));
			// Google's desktop-app flow needs the client secret as well; Microsoft's public-client flow does not.
			if (provider == OAuthProviders.Google && string.IsNullOrEmpty(secretKey))
				throw new ArgumentException("The client secret is empty.", nameof(secretKey));
			if (string.IsNullOrEmpty(email) || !email.Contains("@"))
				throw new ArgumentException("The mailbox address is not valid.", nameof(email));

			var claims = Encoding.UTF8.GetBytes($"{provider}|{clientId}|{email}|{direction}|{DateTime.UtcNow.AddHours(1):o}");
			using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(string.IsNullOrEmpty(secretKey) ? clientId : secretKey)))
				return Task.FromResult(Convert.ToBase64String(claims) + "." + Convert.ToBase64String(hmac.ComputeHash(claims)));
		}
	}
}
