namespace GALVETIX.Health.Transport
{
	/// <summary>
	/// Told of a message that a session could not deliver (passed to DataSessionInfo.PostMessage).
	/// </summary>
	public interface IRejectNotifier
	{
	}
}
