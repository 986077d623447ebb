namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// What a filter part allows or denies for its id range. The persistence rules hold three
	/// criteria (FilterRules.BasicPersistanceData) that the screens read under their own names, so
	/// those names share the value of the criterion they stand for.
	/// </summary>
	public enum FilterCriteria
	{
		AccessToPersistanceData = 0,
		AllowUnitToUnitVoice = 1,
		AllowGroupVoice = 2,
		AllowCallsFromSubscribers = 3,
		AllowCallsOnGroups = 4,
		AllowCallsToSubscribers = 5,

		// keeping the record at all
		InSystem = AccessToPersistanceData,
		System = AccessToPersistanceData,
		StoreAllIfNotInSystem = AccessToPersistanceData,
		Source = AccessToPersistanceData,

		// keeping its voice
		StoreVoice = AllowUnitToUnitVoice,
		StoreVoiceIfNotInSystem = AllowUnitToUnitVoice,
		StoreToDatabase = AllowUnitToUnitVoice,

		// keeping its data
		StoreData = AllowGroupVoice,
		StoreDataIfNotInSystem = AllowGroupVoice,
	}
}
