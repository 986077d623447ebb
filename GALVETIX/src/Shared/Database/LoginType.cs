namespace GALVETIX.Shared.Database
{
	/// <summary>
	/// How the server signs in to its database: with the Windows account or with a user name
	/// and password.
	/// </summary>
	public enum LoginType
	{
		Windows = 0,
		Sql = 1
	}
}
