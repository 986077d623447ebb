namespace GALVETIX.Shared.Notifications
{
	/// <summary>
	/// Side of the mail connection that an OAuth token is asked for; the settings' sign-in asks as the sending (SMTP) side.
	/// </summary>
	public enum EmailDirection
	{
		Outgoing = 1
	}
}
