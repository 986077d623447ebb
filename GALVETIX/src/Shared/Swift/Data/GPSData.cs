namespace GALVETIX.Shared.Swift.Data
{
	/// <summary>
	/// A location fix reported by a radio, in degrees.
	/// </summary>
	public class GPSData
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
