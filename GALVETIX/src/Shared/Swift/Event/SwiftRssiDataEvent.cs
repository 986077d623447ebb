namespace GALVETIX.Shared.Swift.Event
{
	/// <summary>
	/// A signal-strength reading reported by a radio, in dBm.
	/// </summary>
	public class SwiftRssiDataEvent
	{
		public double Rssi { get; set; }
	}
}
