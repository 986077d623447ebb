namespace GALVETIX.Shared.Logic.Utils
{
	/// <summary>
	/// The units that distances and speeds are shown in, as the map's measurement system sets them.
	/// </summary>
	public static class UnitConverter
	{
		public static UnitTypes CurrentUnit { get; set; } = UnitTypes.Metric;
	}
}
