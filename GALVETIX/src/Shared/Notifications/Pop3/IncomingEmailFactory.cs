using System;
using GALVETIX.Shared.Pop3;

namespace GALVETIX.Shared.Notifications.Pop3
{
	/// <summary>
	/// Makes the mail client of an incoming mail protocol; its settings are given later with Update.
	/// </summary>
	public static class IncomingEmailFactory
	{
		public static IncomingEmailWrapper GetIncomingEmailWrapper(IncomingEmailProtocol protocol)
		{
			switch (protocol)
			{
				case IncomingEmailProtocol.IMAP:
					return new ImapClientWrapper(new IncomingEmailProperties());
				case IncomingEmailProtocol.POP3:
					return new Pop3ClientWrapper(new IncomingEmailProperties());
				default:
					throw new ArgumentOutOfRangeException(nameof(protocol), protocol, "Not an incoming mail protocol.");
			}
		}
	}
}
