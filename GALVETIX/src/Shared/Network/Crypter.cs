using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// The crypter of the process (GALVETIX.Shared.Security.Crypter), for the connection
	/// passwords kept with the server list.
	/// </summary>
	public static class Crypter
	{
		public static ICrypter Instance => GALVETIX.Shared.Security.Crypter.Instance;
	}
}
