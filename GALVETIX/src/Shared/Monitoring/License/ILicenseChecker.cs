namespace GALVETIX.Shared.Monitoring.License
{
	/// <summary>
	/// Licence check of one kind of system: whether one more may be added, and whether a serial
	/// number is licensed. Result is the token the checker counts on.
	/// </summary>
	public interface ILicenseChecker
	{
		VisitResult Result { get; }

		bool TestCount();

		bool TestSerial(string serial);
	}
}
