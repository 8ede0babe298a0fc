/*
 * Picks the engine for a connection string by testing for SQLite first, then PostgreSQL, with SQL
 * Server as the fallback. It uses that choice either to construct the matching database adapter or
 * to read the database name.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using Microsoft.Data.Sqlite;
using Microsoft.Data.SqlClient;
using Npgsql;

namespace SOLROTIA.Console.Common.Business.Database
{
    public static class DatabaseAdapterFactory
    {
        /// <summary>
        /// Each adapter receives the original connection string and logger unchanged.
        /// </summary>
        public static IDatabaseAdapter GetDatabaseAdapter(
            string connectionString, ILogger logger)
        {
            if (SqliteClient.IsSqliteConnectionString(connectionString))
            {
                return new SqliteDatabaseAdapter(connectionString, logger);
            }
            
            if (PostgreSqlClient.IsPostgreSqlConnectionString(connectionString))
            {
                return new PostgreSqlDatabaseAdapter(connectionString, logger);
            }
            
            return new SqlDatabaseAdapter(connectionString, logger);
        }
        
        /// <summary>
        /// For SQLite the Data Source value is returned, so the name is the file path rather than a
        /// catalog name. For SQL Server the Initial Catalog is returned.
        /// </summary>
        public static string GetDatabaseName(string connectionString)
        {
            if (SqliteClient.IsSqliteConnectionString(connectionString))
            {
                var sqliteBuilder = new SqliteConnectionStringBuilder(connectionString);
                return sqliteBuilder.DataSource;
            }
            
            if (PostgreSqlClient.IsPostgreSqlConnectionString(connectionString))
            {
                var npgsqlBuilder = new NpgsqlConnectionStringBuilder(connectionString);
                return npgsqlBuilder.Database;
            }
            
            var sqlBuilder = new SqlConnectionStringBuilder(connectionString);
            return sqlBuilder.InitialCatalog;
        }
    }
}
