using GALVETIX.Shared.Database;

namespace GALVETIX.Shared.Config
{
	/// <summary>
	/// Settings of the connection to the server's database.
	/// </summary>
	public interface IDbProperties
	{
		ServerType ServerType { get; }

		string ConnectionString { get; }
	}
}
