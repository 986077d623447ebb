namespace GALVETIX.Health.Transport
{
	/// <summary>
	/// Priority of a message to send (MessageSendInfo.Priority).
	/// </summary>
	public enum MessageSendPriority
	{
		Normal
	}
}
