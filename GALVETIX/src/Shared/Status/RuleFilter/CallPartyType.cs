namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// Kind of call party a filter part covers. The names the callers use for the same kind
	/// (private: RadioId, PrivateData, Station, Fixed; group: GroupId, GroupData, Group, MobileOrIp;
	/// all-call: All, AllPartyData) share one value, so the party factory sees three kinds.
	/// </summary>
	public enum CallPartyType
	{
		Unknown = 0,
		All = 1,
		GroupId = 2,
		RadioId = 3,

		AllPartyData = All,
		GroupData = GroupId,
		PrivateData = RadioId,
		Group = GroupId,
		Station = RadioId,
		MobileOrIp = GroupId,
		Fixed = RadioId,
	}
}
