using System.Data.Common;

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// Extension methods for DatabaseEngine enum
    /// </summary>
    public static class DatabaseEngineExtensions
    {
        /// <summary>
        /// SQL Server default port (TCP/IP). This is the IANA-assigned and globally 
        /// standard port used by Microsoft SQL Server for database engine connections.
        /// </summary>
        public const int SqlServerDefaultPort = 1433;
        
        /// <summary>
        /// PostgreSQL default port. PostgreSQL's default listening port is 5432,
        /// assigned by IANA for PostgreSQL database connections.
        /// </summary>
        public const int PostgreSqlDefaultPort = 5432;
        
        /// <summary>
        /// Gets the default port for the specified database engine
        /// </summary>
        /// <param name="engine">The database engine</param>
        /// <returns>Default port number for the engine (0 for engines that don't use ports like SQLite)</returns>
        public static int GetDefaultPort(this DatabaseEngine engine)
        {
            // An unknown engine falls back to the SQL Server port, matching the SQL Server
            // fallback used when building connection strings.
            return engine switch
            {
                DatabaseEngine.SqlServer => SqlServerDefaultPort,
                DatabaseEngine.PostgreSql => PostgreSqlDefaultPort,
                DatabaseEngine.Sqlite => 0, // SQLite doesn't use ports
                _ => SqlServerDefaultPort // Default to SQL Server for unknown engines
            };
        }
        
        /// <summary>
        /// Checks if the database engine supports user-level least privilege principle
        /// </summary>
        /// <param name="engine">The database engine</param>
        /// <returns>True if the engine supports granular user permissions, false otherwise</returns>
        public static bool SupportsUserLeastPermissions(this DatabaseEngine engine)
        {
            // Only SQL Server returns true; PostgreSQL and SQLite both return false.
            return engine == DatabaseEngine.SqlServer;
        }
    }
}
