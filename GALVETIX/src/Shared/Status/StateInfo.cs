namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Connection state of a station in the shared model: whether it is active (connected) and
	/// the last message about it. Readers and writers lock the instance while they use it.
	/// </summary>
	public class StateInfo
	{
		public bool Active { get; set; }

		public string Message { get; set; } = string.Empty;
	}
}
