using GALVETIX.Shared.Pop3;
using MailKit;
using MailKit.Net.Imap;

namespace GALVETIX.Shared.Notifications.Pop3
{
	/// <summary>
	/// IMAP client of the incoming mailbox; the messages counted are those of the INBOX.
	/// </summary>
	public class ImapClientWrapper : IncomingEmailWrapper
	{
		public ImapClientWrapper(IncomingEmailProperties properties)
			: base(properties)
		{
		}

		private protected override MailService CreateClient()
		{
			return new ImapClient();
		}

		private protected override int GetMessagesCount(MailService client)
		{
			var inbox = ((ImapClient)client).Inbox;
			inbox.Open(FolderAccess.ReadOnly);
			return inbox.Count;
		}
	}
}
