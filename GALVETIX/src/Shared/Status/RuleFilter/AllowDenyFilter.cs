namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// Order in which allow and deny lines of a filter are applied.
	/// </summary>
	public static class AllowDenyFilter
	{
		public enum OrderType
		{
			AllowDeny,
			DenyAllow,
		}
	}
}
