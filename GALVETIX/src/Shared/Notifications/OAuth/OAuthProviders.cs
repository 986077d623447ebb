namespace GALVETIX.Shared.Notifications.OAuth
{
	/// <summary>
	/// Mail providers whose mailboxes are signed in to with OAuth.
	/// </summary>
	public enum OAuthProviders
	{
		Undefined = 0,
		Google = 1,
		Microsoft = 2
	}
}
