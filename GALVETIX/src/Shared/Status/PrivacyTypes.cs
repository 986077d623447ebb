namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Voice privacy a system uses.
	/// </summary>
	public enum PrivacyTypes
	{
		NoPrivacy = 0,
		Privacy = 1,
		Caviar = 2,
		All = 3
	}
}
