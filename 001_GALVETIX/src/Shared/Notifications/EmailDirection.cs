namespace GALVETIX.Shared.Notifications
{
	/// <summary>
	/// Side of the mail connection that an OAuth token is asked for: sending (SMTP) or receiving (POP3/IMAP).
	/// </summary>
	public enum EmailDirection
	{
		Incoming = 0,
		Outgoing = 1
	}
}
