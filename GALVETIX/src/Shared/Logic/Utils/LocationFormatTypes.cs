namespace GALVETIX.Shared.Logic.Utils
{
	/// <summary>
	/// Form a location is written in.
	/// </summary>
	public enum LocationFormatTypes
	{
		Latitude_Longitude = 0
	}
}
