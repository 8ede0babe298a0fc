// Stand-in for the maker's library (Daldevel): ADO.NET helpers; commands on a given connection or transaction work with any provider (SqlClient, Npgsql, Sqlite), connection-string overloads open a SQL Server connection.
using System;
using System.Data;
using System.Globalization;
using Microsoft.Data.SqlClient;

namespace Daldevel.Utils
{
    public static class SqlClientUtils
    {
        /// <summary>
        /// Command timeout in seconds given to every command this class creates.
        /// </summary>
        public static int DefaultSqlCommandTimeout { get; set; } = 30;

        public static IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
        {
            if (dbConnection == null)
            {
                throw new ArgumentNullException(nameof(dbConnection));
            }

            IDbCommand command = dbConnection.CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout = DefaultSqlCommandTimeout;
            return command;
        }

        public static IDbDataParameter CreateParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Providers refuse a parameter whose value is null; it is sent as DBNull instead.
        /// </summary>
        public static void PrepareDbCommand(IDbCommand dbCommand)
        {
            foreach (IDataParameter parameter in dbCommand.Parameters)
            {
                if (parameter.Value == null)
                {
                    parameter.Value = DBNull.Value;
                }
            }
        }

        public static int ExecuteNonQuery(string sql, string connectionString, IDbDataParameter[] parameters)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return ExecuteNonQuery(sql, connection, parameters);
            }
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            return ExecuteNonQuery(sql, connectionString, parameters);
        }

        public static int ExecuteNonQuery(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            using (IDbCommand command = BuildCommand(sql, dbConnection, null, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
        {
            using (IDbCommand command = BuildCommand(sql, dbTransaction.Connection, dbTransaction, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static T ExecuteScalar<T>(string sql, string connectionString, IDbDataParameter[] parameters)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return ExecuteScalar<T>(sql, connection, parameters);
            }
        }

        /// <summary>
        /// No row or NULL gives default(T); other values are converted to T (or the type under
        /// a Nullable T), so a long count read as int works.
        /// </summary>
        public static T ExecuteScalar<T>(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            using (IDbCommand command = BuildCommand(sql, dbConnection, null, parameters))
            {
                object value = command.ExecuteScalar();
                if (value == null || value is DBNull)
                {
                    return default(T);
                }

                if (value is T typed)
                {
                    return typed;
                }

                Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads the whole result into a table, so no connection stays open afterwards.
        /// </summary>
        public static DataTable GetData(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (IDbCommand command = BuildCommand(sql, connection, null, parameters))
                using (IDataReader reader = command.ExecuteReader())
                {
                    var table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        /// <summary>
        /// The name travels as a parameter and is quoted by the server (QUOTENAME).
        /// </summary>
        public static void CreateDatabase(string databaseName, string serverConnectionString)
        {
            ExecuteNonQuery(
                "DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@name); EXEC (@sql);",
                serverConnectionString,
                new[] { CreateParameter("@name", databaseName) });
        }

        /// <summary>
        /// Ends every other session using the database, so that it can be dropped.
        /// </summary>
        public static void KillDatabaseConnections(string databaseName, string connectionString)
        {
            ExecuteNonQuery(
                @"DECLARE @sql nvarchar(max) = N'';
SELECT @sql = @sql + N'KILL ' + CONVERT(nvarchar(11), session_id) + N';'
FROM sys.dm_exec_sessions
WHERE database_id = DB_ID(@name) AND session_id <> @@SPID;
EXEC (@sql);",
                connectionString,
                new[] { CreateParameter("@name", databaseName) });
            SqlConnection.ClearAllPools();
        }

        public static void DropDatabase(string databaseName, string serverConnectionString)
        {
            SqlConnection.ClearAllPools();
            ExecuteNonQuery(
                @"DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@name) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE ' + QUOTENAME(@name) + N';';
EXEC (@sql);",
                serverConnectionString,
                new[] { CreateParameter("@name", databaseName) });
        }

        private static IDbCommand BuildCommand(string sql, IDbConnection dbConnection, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
        {
            IDbCommand command = CreateDbCommand(sql, dbConnection);
            command.Transaction = dbTransaction;
            if (parameters != null)
            {
                foreach (IDbDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }

            PrepareDbCommand(command);
            return command;
        }
    }
}
