namespace GALVETIX.Shared.Logic.Utils
{
	/// <summary>
	/// The unit system the map's measurement setting last chose.
	/// </summary>
	public static class UnitConverter
	{
		public static UnitTypes CurrentUnit { get; set; }
	}
}
