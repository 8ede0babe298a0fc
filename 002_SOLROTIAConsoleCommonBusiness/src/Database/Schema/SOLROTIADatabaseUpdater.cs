/*
 * Supplies the IDatabaseUpdater context that the upgrade library calls back into for SQL Server,
 * plus a factory that picks an updater by adapter type. The factory tests PostgreSQL, then SQLite,
 * then SQL adapters, so if an adapter matched more than one check, the earliest one wins.
 * SOLROTIADatabaseUpdater answers the library's questions with fixed values that allow silent,
 * unprompted upgrades with administrator rights assumed, and it routes logging to an ILogger. It
 * runs SQL either through SqlClientUtils from its own connection string or on a connection or
 * transaction the caller supplies.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Microsoft.Data.SqlClient;
using System.Data;

namespace SOLROTIA.Console.Common.Business.Database.Schema
{
    internal static class DatabaseUpdaterFactory
    {
        public static IDatabaseUpdater GetDatabaseUpdater(ILogger logger, IDatabaseAdapter adapter)
        {
            if (adapter is PostgreSqlDatabaseAdapter postgreSqlDatabaseAdapter)
            {
                return new PostgreSqlSOLROTIADatabaseUpdater(logger, postgreSqlDatabaseAdapter);
            }

            if (adapter is SqliteDatabaseAdapter sqliteDatabaseAdapter)
            {
                return new SqliteSOLROTIADatabaseUpdater(logger, sqliteDatabaseAdapter.ConnectionString);
            }

            if (adapter is SqlDatabaseAdapter sqlDatabaseAdapter)
            {
                return new SOLROTIADatabaseUpdater(logger, sqlDatabaseAdapter);
            }

            // Null matches none of the is patterns above, so this check only needs to come before
            // adapter.GetType() in the message below.
            if (adapter is null)
            {
                throw new ArgumentNullException(nameof(adapter));
            }

            throw new NotSupportedException(
                $"No database updater is available for '{adapter.GetType().Name}' ({adapter.Engine}).");
        }
    }

    /// <summary>
    /// Keeps its own SqlConnectionStringBuilder, so Database, CurrentLoggedUserName and every
    /// connection it creates follow that builder rather than the adapter's string.
    /// </summary>
    public class SOLROTIADatabaseUpdater : IDatabaseUpdater
    {
        private readonly SqlConnectionStringBuilder connectionString;

        public SOLROTIADatabaseUpdater(ILogger logger, SqlDatabaseAdapter adapter)
        {
            Adapter = adapter;
            Logger = logger;
            connectionString = new SqlConnectionStringBuilder(adapter.ConnectionString);
        }

        /// <summary>
        /// Rebuilding from the source builder's string makes the copy independent of the original.
        /// With forceMaster false the catalog is unchanged. Adapter still refers to the original
        /// adapter, whose connection string keeps the original catalog.
        /// </summary>
        public SOLROTIADatabaseUpdater(SOLROTIADatabaseUpdater databaseUpdater, bool forceMaster)
        {
            Adapter = databaseUpdater.Adapter;
            Logger = databaseUpdater.Logger;
            connectionString = new SqlConnectionStringBuilder(databaseUpdater.connectionString.ToString())
            {
                InitialCatalog = forceMaster ? "master" : databaseUpdater.connectionString.InitialCatalog
            };
        }

        public SqlDatabaseAdapter Adapter { get; private set; }

        /// <summary>
        /// Fixed answers to the library: beta upgrades allowed, non-upgraded sources refused,
        /// administrator and system administrator rights reported, silent updates on, and at most
        /// three upgrade retries.
        /// </summary>
        public bool AllowBetaDatabaseUpgrade => true;

        public bool AllowNonUpgradedDataSource => false;

        public string CurrentLoggedUserName => connectionString?.UserID;
        public string Database => connectionString?.InitialCatalog;

        public bool IsAdministrator => true;

        public bool IsControlKeyPressed => false;

        public bool IsDebug => false;

        public bool IsDevelopmentComputer => false;

        public bool IsSystemAdministrator => true;

        public int MaxUpgradeRetry => 3;

        public string Name => "BRAROVAN";

        public ServerType ServerType => ServerType.MSSql;

        public bool SilentUpdate => true;

        public string SQLTablePrefix => "dbo.";

        public int StopAtStep => 0;

        private ILogger Logger { get; }

        /// <summary>
        /// The lifecycle and progress hooks are no-ops here.
        /// </summary>
        public void AfterUpgrade(
            bool silent)
        {
        }

        public void BeforeUpgrade(
            bool silent)
        {
        }

        public void ConfigureVersionManagementPrompt(Version minVersion, Version maxVersion)
        {
        }

        public IDbCommand CreateDbCommand(
            string sql,
            IDbConnection dbConnection)
        {
            return SqlClientUtils.CreateDbCommand(sql, dbConnection);
        }

        /// <summary>
        /// Without a timeout the stored string is used unchanged. With one, a copy of the builder
        /// gets ConnectTimeout set, leaving the stored builder untouched. The returned connection
        /// is not opened, and the caller owns it.
        /// </summary>
        public IDbConnection CreateDbConnection(
            int? connectTimeout = null)
        {
            if (!connectTimeout.HasValue)
            {
                return new SqlConnection(connectionString.ToString());
            }

            var connectionStringMaster = new SqlConnectionStringBuilder(connectionString.ToString())
            {
                ConnectTimeout = connectTimeout.Value
            };
            return new SqlConnection(connectionStringMaster.ToString());
        }

        public IDbDataParameter CreateParameter(
            string name,
            object value)
        {
            return SqlClientUtils.CreateParameter(name, value);
        }

        public bool DatabaseBreakingChangeScriptsPrompt()
        {
            return true;
        }

        public void DatabaseVersionInit(int dbVersion)
        {
        }

        /// <summary>
        /// Passes the stored connection string, so the helper works against this instance's
        /// catalog, which is master for a forceMaster copy.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            return SqlClientUtils.ExecuteNonQuery(sql, connectionString.ToString(), null);
        }

        public int ExecuteNonQuery(
            string sql,
            IDbDataParameter[] parameters)
        {
            return SqlClientUtils.ExecuteNonQuery(sql, parameters, connectionString.ToString());
        }

        /// <summary>
        /// Uses the transaction's own connection and assigns the transaction to the command, since
        /// SqlClient requires a command on a connection with a pending local transaction to carry
        /// that transaction. A timeout of -1 keeps the command's default.
        /// </summary>
        public int ExecuteNonQuery(
            string sql,
            IDbTransaction dbTransaction,
            IDbDataParameter[] parameters,
            int commandTimeout = -1)
        {
            var dbConnection = dbTransaction.Connection;
            using (var dbCommand = CreateDbCommand(sql, dbConnection))
            {
                dbCommand.Transaction = dbTransaction;

                if (commandTimeout != -1)
                {
                    dbCommand.CommandTimeout = commandTimeout;
                }

                AddParameters(dbCommand, parameters);
                PrepareDbCommand(dbCommand);
                return dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same steps as the transaction overload, without enlisting the command. The caller owns
        /// and opens the connection.
        /// </summary>
        public int ExecuteNonQuery(
            string sql,
            IDbConnection dbConnection,
            IDbDataParameter[] parameters,
            int commandTimeout = -1)
        {
            using (var dbCommand = CreateDbCommand(sql, dbConnection))
            {
                if (commandTimeout != -1)
                {
                    dbCommand.CommandTimeout = commandTimeout;
                }

                AddParameters(dbCommand, parameters);
                PrepareDbCommand(dbCommand);
                return dbCommand.ExecuteNonQuery();
            }
        }

        public IDataReader ExecuteReader(
            string sql,
            IDbConnection dbConnection,
            IDbDataParameter[] parameters)
        {
            // The using disposes only the command. The returned reader stays open on the caller's
            // connection and must be disposed by the caller.
            using (var dbCommand = CreateDbCommand(sql, dbConnection))
            {
                // Fixed at 600 seconds for every reader, regardless of the caller.
                dbCommand.CommandTimeout = 600;

                AddParameters(dbCommand, parameters);
                PrepareDbCommand(dbCommand);
                return dbCommand.ExecuteReader();
            }
        }

        public T ExecuteScalar<T>(
            string sql)
        {
            return SqlClientUtils.ExecuteScalar<T>(sql, connectionString.ToString(), null);
        }

        public int ExecuteScalar(
            string sql,
            IDbConnection dbConnection,
            IDbDataParameter[] parameters)
        {
            return SqlClientUtils.ExecuteScalar<int>(sql, dbConnection as SqlConnection, parameters);
        }

        public int ExecuteScript(
            string script,
            IDbConnection dbConnection)
        {
            return SqlClientUtils.ExecuteNonQuery(script, dbConnection, null);
        }

        public int ExecuteScript(
            string script,
            IDbTransaction dbTransaction)
        {
            return SqlClientUtils.ExecuteNonQuery(script, dbTransaction, null);
        }

        public DataTable GetData(
            string sql,
            IDbDataParameter[] parameters = null)
        {
            return SqlClientUtils.GetData(sql, parameters, connectionString.ToString());
        }

        public bool HandleCancelError(Exception exception)
        {
            return false;
        }

        public void HideWaitProgress()
        {
        }

        /// <summary>
        /// Debug messages go to the logger at info level for strings, and at error level with only
        /// the message for exceptions.
        /// </summary>
        public void LogDebug(Exception exception)
        {
            Logger.LogError(exception.Message);
        }

        public void LogDebug(
            string message)
        {
            Logger.LogInfo(message);
        }

        public void LogError(
            string message)
        {
            Logger.LogError(message);
        }

        public void LogInfo(
            string message)
        {
            Logger.LogInfo(message);
        }

        public void LogSilentError(
            Exception ex)
        {
            // Unlike LogDebug(Exception), this passes the whole exception object to the logger.
            Logger.LogError(ex);
        }

        public void LogSilentError(
            string message)
        {
            Logger.LogError(message);
        }

        public void OpenConnection(
            IDbConnection dbConnection)
        {
            // Both OpenConnection and Rollback do nothing when given null.
            dbConnection?.Open();
        }

        public void PrepareDbCommand(
            IDbCommand dbCommand)
        {
            SqlClientUtils.PrepareDbCommand(dbCommand);
        }

        public void Rollback(
            IDbTransaction dbTransaction)
        {
            dbTransaction?.Rollback();
        }

        public void ShowUpgradeError(Exception exception, DatabaseUpgradeAction action)
        {
        }

        public void ShowWaitProgress(
            bool silent)
        {
        }

        /// <summary>
        /// Confirmation and validation always succeed, so an upgrade proceeds without any prompt.
        /// </summary>
        public bool UpgradeConfirmationPrompt()
        {
            return true;
        }

        public bool ValidateDatabase(Action<string> logInfo)
        {
            return true;
        }

        /// <summary>
        /// A null or empty array adds nothing. Otherwise each parameter object is attached to the
        /// command as given, in order.
        /// </summary>
        protected static void AddParameters(
            IDbCommand dbCommand,
            IDbDataParameter[] dbParameters)
        {
            if (ArrayUtils.IsNullOrEmpty(dbParameters))
            {
                return;
            }

            foreach (var parameter in dbParameters)
            {
                dbCommand.Parameters.Add(parameter);
            }
        }
    }
}
