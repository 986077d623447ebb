/*
 * Supplies a POP3 client to the shared connect-and-sign-in test, whose message count is taken from
 * the client's Count.
 */
using GALVETIX.Shared.Pop3;
using MailKit;
using MailKit.Net.Pop3;

namespace GALVETIX.Shared.Notifications.Pop3
{
	/// <summary>
	/// POP3 client of the incoming mailbox.
	/// </summary>
	public class Pop3ClientWrapper : IncomingEmailWrapper
	{
		public Pop3ClientWrapper(IncomingEmailProperties properties)
			: base(properties)
		{
		}

		private protected override MailService CreateClient()
		{
			return new Pop3Client();
		}

		private protected override int GetMessagesCount(MailService client)
		{
			// The cast holds because CreateClient above returns a Pop3Client.
			return ((Pop3Client)client).Count;
		}
	}
}
