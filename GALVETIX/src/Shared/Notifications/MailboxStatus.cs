namespace GALVETIX.Shared.Notifications
{
	/// <summary>
	/// Outcome of a mailbox connection test: whether it signed in, how many messages the mailbox holds, or why it failed.
	/// </summary>
	public class MailboxStatus
	{
		public bool Success { get; set; }
		public int MessagesCount { get; set; }
		public string ErrorMessage { get; set; }
	}
}
