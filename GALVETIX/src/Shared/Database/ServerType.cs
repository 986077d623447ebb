namespace GALVETIX.Shared.Database
{
	/// <summary>
	/// Kind of the database server.
	/// </summary>
	public enum ServerType
	{
		Firebird = 0,
		MSSQL = 1
	}
}
