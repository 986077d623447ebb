using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Security
{
	/// <summary>
	/// The crypter of the process, for the passwords kept in configuration and data files. The
	/// application sets it at start.
	/// </summary>
	public static class Crypter
	{
		public static ICrypter Instance { get; set; }
	}
}
