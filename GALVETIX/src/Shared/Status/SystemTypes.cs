namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Kind of a radio system or of a station the server watches. The short and the long
	/// spelling of one kind (CP, CapacityPlus, MototrboCapacityPlus) name one value.
	/// </summary>
	public enum SystemTypes
	{
		None = 0,
		Unknown = None,
		NotAssignedT = None,

		IPSite = 1,
		IpSiteConnect = IPSite,

		MototrboConventional = 2,

		CapacityPlus = 3,
		CP = CapacityPlus,
		MototrboCapacityPlus = CapacityPlus,
		MotoTrboCapacityPlus = CapacityPlus,

		ConnectPlus = 4,
		MotoTrboConnectPlus = ConnectPlus,

		LinkedCapacityPlus = 5,
		LCP = LinkedCapacityPlus,
		MototrboLinkedCapacityPlus = LinkedCapacityPlus,

		CapacityMax = 10,
		CapMax = CapacityMax,
		MAX_System = CapacityMax,

		ERDM = 11,
		GALDEZO_ERDM = ERDM,
		MototrboErdm = ERDM,

		GALDEZO = 12,
		MototrboGALDEZO = GALDEZO,
		MototrboGaldezoOutdoor = 13,
		GaldezoDirect = 14,
		TrboDirect = 15,
		MototrboRepeater = 16,
		MototrboCpss = 17,
		MototrboCpms = 18,
		DMRTrunking = 19,
		PC = 20,
		Capacity = 21,
		PritatroPlus = 22,
		PritatroBridge = 23,
		CapMaxCloud = 24,
		CapMaxServer = 25,
		AirBus4GGatewaySoftware = 26,
		CapPlusConsole = 27,
		RDAT = 28,
		GenericMirroredBitTwo = 29,
		RGPS = 30,
		Type1System = 31,
		Type2System = 32,
		Type4System = 33,
		Type10System = 34,
		Adapter = 40,
		Watch = 41,
		WatchManager = 42,
		Health = 43,
		HealthNotFound = 44
	}
}
