namespace GALVETIX.Health.DB
{
    /// <summary>
    /// The database that the health server checks: its name and the connection string to it.
    /// </summary>
    public class DbProperties
    {
        public DbProperties(string database, string connectionString)
        {
            Database = database;
            ConnectionString = connectionString;
        }

        public string Database { get; }
        public string ConnectionString { get; }
    }
}
