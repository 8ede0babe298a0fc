/*
 * Chooses the migration adapter for a connection string: SQLite when it parses with both Data
 * Source and Mode keys, otherwise PostgreSQL when PostgreSqlClient recognises the string,
 * otherwise SQL Server as the fallback. The scripts path is passed through unchanged.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using Microsoft.Data.Sqlite;
using System;
using System.Data.Common;

namespace SOLROTIA.Console.Common.Business.Database.Migration
{
    internal static class DatabaseMigrationAdapterFactory
    {
        public static IDatabaseMigrationAdapter Create(
            string connectionString,
            ILogger logger,
            string databaseScriptsPath = null)
        {
            if (IsExplicitSqliteConnectionString(connectionString))
            {
                return new SqliteDatabaseMigrationAdapter(connectionString, logger, databaseScriptsPath);
            }

            if (PostgreSqlClient.IsPostgreSqlConnectionString(connectionString))
            {
                return new PostgreSqlDatabaseMigrationAdapter(connectionString, logger, databaseScriptsPath);
            }

            return new SqlServerDatabaseMigrationAdapter(connectionString, logger, databaseScriptsPath);
        }

        private static bool IsExplicitSqliteConnectionString(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                return false;
            }

            try
            {
                var connectionStringBuilder = new DbConnectionStringBuilder
                {
                    ConnectionString = connectionString
                };

                // SQL Server strings can also carry Data Source, so Mode is the marker that keeps
                // them from being taken as SQLite.
                if (!connectionStringBuilder.ContainsKey("Data Source") ||
                    !connectionStringBuilder.ContainsKey("Mode"))
                {
                    return false;
                }

                // Building the SQLite builder checks the keys against SQLite's keywords; an
                // ArgumentException from either builder returns false.
                new SqliteConnectionStringBuilder(connectionString);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
