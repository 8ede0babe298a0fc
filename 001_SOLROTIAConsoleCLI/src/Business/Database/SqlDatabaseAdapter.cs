/*
 * Reads settings and version data from a SQL Server database and applies numbered upgrade scripts,
 * opening a new connection for every public call. Each public method goes through
 * GetOpenedSqlConnection, which returns null instead of throwing, and reports problems through
 * LogError. Most public methods then return null, -1 or false rather than throw. Queries run
 * through ExecuteScalar or ExecuteNonQuery, which build a command and pass it through
 * PrepareDbCommand. An upgrade runs its script and the version bump in one transaction, so
 * DatabaseVersion moves only when the script succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Database
{
    class SqlDatabaseAdapter : IDatabaseAdapter
    {
        /// <summary>
        /// Not checked here; an empty value is only reported, as "Connection string is empty.",
        /// when a connection is opened.
        /// </summary>
        private readonly string connectionString;

        public SqlDatabaseAdapter(string connectionString)
        {
            this.connectionString = connectionString;
        }

        //
        // Summary:
        //     Fires when an error occurs.
        public event Action<string> LogError;

        //
        // Summary:
        //     Returns the script that is used to create a new database.
        public string DBInitScript => @"if not exists (select * from dbo.sysobjects where id = object_id(N'dbo.Connections'))
    create table dbo.Connections(
        ID uniqueidentifier not null,
        Data nvarchar(max) not null,
        constraint PK_Connections primary key clustered (ID)
    );";

        //
        // Summary:
        //     Returns whether the current connection string is valid for this database type.
        //
        // Returns:
        //     True if the current connection string is valid for this database type, otherwise
        //     false.
        public bool ConfigurationIsValid()
        {
            // A using block accepts null, so this works whether or not the open succeeded; the
            // connection is only opened and closed to test that it can be reached.
            using (var dbConn = GetOpenedSqlConnection())
            {
                return dbConn != null;
            }
        }

        //
        // Summary:
        //     Returns all the settings in the database.
        //
        // Returns:
        //     All the the settings in the database.
        public AppSetting[] GetAppSettingsDataTable()
        {
            const string query = @"select Name, Value, Encrypt from dbo.AppSettings";

            using (var dbConn = GetOpenedSqlConnection())
            {
                // No connection yields null, while an empty settings table yields an empty array.
                if (dbConn == null)
                {
                    return null;
                }

                DataTable dataTable;
                try
                {
                    using (var adapter = new SqlDataAdapter(query, dbConn))
                    {
                        var dataSet = new DataSet();
                        adapter.Fill(dataSet);

                        dataTable = dataSet.Tables[0];
                    }
                }
                catch (Exception ex)
                {
                    // Query errors, such as a missing dbo.AppSettings table, are logged and turned
                    // into null.
                    OnLogError(ex.ToString());
                    return null;
                }

                var appSettings = new List<AppSetting>();
                foreach (DataRow row in dataTable.Rows)
                {
                    var appSetting = new AppSetting
                    {
                        Encrypt = DataRowHelper.GetBoolField(row, "Encrypt", false),
                        Name = DataRowHelper.GetStringField(row, "Name"),
                        Value = DataRowHelper.GetStringField(row, "Value"),
                    };

                    appSettings.Add(appSetting);
                }

                return appSettings.ToArray();
            }
        }

        public DataSourceSettings GetDataSourceSettings()
        {
            try
            {
                string settings;
                using (var dbConn = GetOpenedSqlConnection())
                {
                    // If the connection could not be opened, dbConn is null and creating the
                    // command throws, which lands in the catch below and returns null.
                    settings = ExecuteScalar<string>("SELECT Settings FROM dbo.DatabaseInfo", dbConn);
                }

                // ExecuteScalar reads the first column of the first row, so only one row's
                // Settings XML is parsed.
                return DataSourceSettings.FromXml(settings);
            }
            catch (Exception exception)
            {
                OnLogError(exception.ToString());
                return null;
            }
        }

        public int GetDBVersion()
        {
            // Returns 0 when dbo.DatabaseInfo does not exist, so a fresh database reads as version
            // 0; if the table exists but has no rows, @VERSION stays NULL, ExecuteScalar maps
            // DBNull to default(int), and the result is also 0.
            const string query = @"
DECLARE @VERSION int;

IF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'dbo.DatabaseInfo'))
	SELECT @VERSION = 0
ELSE
    SELECT @VERSION = DatabaseVersion FROM dbo.DatabaseInfo

SELECT @VERSION
";

            try
            {
                using (var dbConn = GetOpenedSqlConnection())
                {
                    return ExecuteScalar<int>(query, dbConn);
                }
            }
            catch (Exception exception)
            {
                OnLogError(exception.ToString());
                // -1 marks a failure, including a connection that could not be opened, so callers
                // can tell it from version 0.
                return -1;
            }
        }

        public bool RunUpgradeScript(int scriptNumber, string script)
        {
            try
            {
                using (var dbConn = GetOpenedSqlConnection())
                {
                    if (dbConn == null)
                    {
                        return false;
                    }

                    // Every $DATABASENAME$ token becomes the connection's database name with each
                    // backtick doubled, e.g. a database named a`b is inserted as a``b; the result
                    // is trimmed.
                    var dbCommand = script.Replace("$DATABASENAME$", dbConn.Database.Replace("`", "``")).Trim();

                    var trs = dbConn.BeginTransaction();
                    try
                    {
                        ExecuteNonQuery(dbCommand, trs);
                        // Runs after the script inside the same transaction, so the version is
                        // raised only once the script itself has succeeded.
                        UpdateDatabaseVersion(scriptNumber, trs);
                        trs.Commit();
                    }
                    catch (Exception exception)
                    {
                        // Rollback undoes both the script and any version change; the error is
                        // logged and false returned.
                        trs.Rollback();
                        OnLogError(exception.ToString());
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors outside the transaction block, such as a null script or a failing
                // BeginTransaction, are written to the console and rethrown instead of becoming
                // false.
                System.Console.WriteLine(e);
                throw;
            }

            return true;
        }

        private void AddParameters(SqlCommand dbCommand, SqlParameter[] dbParameters)
        {
            // Null or empty arrays are skipped, which the null default of ExecuteScalar's and
            // ExecuteNonQuery's parameter list relies on.
            if (ArrayUtils.IsNullOrEmpty(dbParameters))
            {
                return;
            }

            foreach (var dbParameter in dbParameters)
            {
                dbCommand.Parameters.Add(dbParameter);
            }
        }

        private SqlCommand CreateDbCommand(string sql, SqlConnection dbConnection)
        {
            var command = dbConnection.CreateCommand();
            command.CommandText = sql;
            return command;
        }

        private int ExecuteNonQuery(string sql, SqlTransaction transaction, SqlParameter[] parameters = null)
        {
            using (var dbCommand = CreateDbCommand(sql, transaction.Connection))
            {
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command carries that transaction.
                dbCommand.Transaction = transaction;
                AddParameters(dbCommand, parameters);

                PrepareDbCommand(dbCommand);

                return dbCommand.ExecuteNonQuery();
            }
        }

        private T ExecuteScalar<T>(string sql, SqlConnection dbConnection, SqlParameter[] parameters = null)
        {
            using (var dbCommand = CreateDbCommand(sql, dbConnection))
            {
                AddParameters(dbCommand, parameters);

                // Runs after the parameters are added because it rewrites the text from the
                // parameter list; with no parameters the text is left as written.
                PrepareDbCommand(dbCommand);

                var result = dbCommand.ExecuteScalar();
                // DBNull becomes default(T): null for string, 0 for int; any other value is cast
                // directly, so the column type must match T.
                return result == DBNull.Value ? default(T) : (T)result;
            }
        }

        /// <summary>
        /// Callers own the returned connection and dispose it; a null result means the failure has
        /// already been logged.
        /// </summary>
        private SqlConnection GetOpenedSqlConnection()
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                OnLogError("Connection string is empty.");
                return null;
            }

            try
            {
                var dbConnection = new SqlConnection(connectionString);
                dbConnection.Open();

                return dbConnection;
            }
            catch (Exception exception)
            {
                OnLogError(exception.ToString());
                return null;
            }
        }

        //
        // Summary:
        //     Method that wraps the LogError event.
        //
        // Parameters:
        //   message:
        //     The message.
        private void OnLogError(string message)
        {
            // With no subscribers the message is dropped.
            LogError?.Invoke(message);
        }

        private void PrepareDbCommand(SqlCommand dbCommand)
        {
            var sqlCommand = dbCommand.CommandText;
            foreach (SqlParameter parameter in dbCommand.Parameters)
            {
                // Rewrites the text once per parameter, in collection order, through
                // StringUtils.ReplaceFirst of "?" with that parameter's name.
                sqlCommand = StringUtils.ReplaceFirst(sqlCommand, "?", parameter.ParameterName);
            }

            dbCommand.CommandText = sqlCommand;
        }

        private void UpdateDatabaseVersion(int scriptNumber, SqlTransaction transaction)
        {
            // The < guard only ever raises the version: applying script 5 to a database at version
            // 7 leaves 7, while at version 4 it becomes 5.
            ExecuteNonQuery("update DatabaseInfo set DatabaseVersion=@VersionNumber where DatabaseVersion < @VersionNumber", transaction, new[]
            {
                new SqlParameter
                {
                    ParameterName = "@VersionNumber",
                    DbType = DbType.Int32,
                    Value = scriptNumber
                }
            });
        }
    }
}
