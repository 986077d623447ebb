namespace GALVETIX.Shared.Logic.Utils
{
	/// <summary>
	/// Units that distances and speeds are shown in.
	/// </summary>
	public enum UnitTypes
	{
		Metric = 0,
		Imperial = 1,
		Nautical = 2
	}
}
