namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Current use of a repeater timeslot.
	/// </summary>
	public enum SlotModes
	{
		Idle = 0
	}
}
