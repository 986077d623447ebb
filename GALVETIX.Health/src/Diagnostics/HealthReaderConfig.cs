namespace GALVETIX.Health.Diagnostics
{
    /// <summary>
    /// What HealthReader reads: the database to check (none when Database or ConnectionString is
    /// empty, or CheckSql is off), the command timeout in seconds, and the name to report.
    /// </summary>
    public class HealthReaderConfig
    {
        public HealthReaderConfig(string database, string connectionString, bool checkSql, string name, int sqlCmdTimeout)
        {
            Database = database;
            ConnectionString = connectionString;
            CheckSql = checkSql;
            Name = name;
            SqlCmdTimeout = sqlCmdTimeout;
        }

        public string Database { get; }
        public string ConnectionString { get; }
        public bool CheckSql { get; }
        public string Name { get; }
        public int SqlCmdTimeout { get; }
    }
}
