namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// What a filter part allows or denies for its id range.
	/// </summary>
	public enum FilterCriteria
	{
		AccessToPersistanceData,
		AllowUnitToUnitVoice,
		AllowGroupVoice,
		AllowCallsFromSubscribers,
		AllowCallsOnGroups,
		AllowCallsToSubscribers,
		System,
		InSystem,
		StoreVoice,
		StoreData,
		StoreAllIfNotInSystem,
		StoreVoiceIfNotInSystem,
		StoreDataIfNotInSystem,
		Source,
		StoreToDatabase,
	}
}
