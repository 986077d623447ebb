namespace GALVETIX.Shared.Notifications.Pop3
{
	/// <summary>
	/// Protocol of a mail connection: SMTP for outgoing mail, POP3 or IMAP for incoming mail.
	/// </summary>
	public enum IncomingEmailProtocol
	{
		Smtp = 0,
		POP3 = 1,
		IMAP = 2
	}
}
