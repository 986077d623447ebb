namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// How far the server watches and controls a system. None, Off and NotMonitored name the
	/// level where nothing is watched; NotExists stands for a system that has no level.
	/// </summary>
	public enum MonitoringLevel
	{
		NotExists = -1,
		None = 0,
		Off = None,
		NotMonitored = None,
		Basic = 1,
		Full = 2,
		Super = 3,
		Monitored = 4,
		Managed = 5,
		CAPMAXManaged = 6,
		Approved = 7,
		Remote = 8,
		PrivilegedReadAndControl = 9
	}
}
