/*
 * Implements IDatabaseUpdater for one SQL Server database reached through a single connection
 * string, answering the upgrade engine's questions with fixed values: administrator, silent, every
 * prompt accepted and a maximum of three upgrade retries. Calls that take only SQL hand the stored
 * connection string to SqlClientUtils, while calls given a connection or transaction run on it.
 * The ExecuteNonQuery overloads that take a connection or transaction build their own command
 * through CreateDbCommand, AddParameters and PrepareDbCommand, in that order. Progress and error
 * display hooks do nothing, and the log methods forward to the injected logger.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Database
{
    public class SOLROTIADatabaseUpdater : IDatabaseUpdater
    {
        /// <summary>
        /// Parsed once in the constructor and turned back into a string for each call that needs
        /// it, so all those calls share the same server, database and credentials.
        /// </summary>
        private readonly SqlConnectionStringBuilder connectionString;

        public SOLROTIADatabaseUpdater(ILogger logger, SqlDatabaseAdapter adapter, string connectionString)
        {
            Adapter          = adapter;
            Logger           = logger;
            // A malformed connection string fails here, when the builder parses it, rather than at
            // the first query.
            this.connectionString = new SqlConnectionStringBuilder(connectionString);
        }

        public SqlDatabaseAdapter Adapter { get; private set; }
        public bool               AllowBetaDatabaseUpgrade => true;
        public bool               AllowNonUpgradedDataSource => false;

        public string CurrentLoggedUserName
        {
            get { return connectionString?.UserID; }
        }

        public string Database
        {
            get { return connectionString?.InitialCatalog; }
        }

        public bool IsAdministrator => true;

        public bool IsControlKeyPressed => false;

        public bool IsDebug => false;

        public bool IsDevelopmentComputer
        {
            get { return false; }
        }

        public bool IsSystemAdministrator
        {
            get { return true; }
        }

        public int MaxUpgradeRetry => 3;


        public string Name
        {
            get { return "SOLROTIA"; }
        }

        /// <summary>
        /// Reported as SQL Server, matching the SqlClient connections and commands built here;
        /// the engine's branching on this value follows that reported type.
        /// </summary>
        public ServerType ServerType => ServerType.SQLServer;

        public bool SilentUpdate => true;

        public string SQLTablePrefix
        {
            get { return "dbo."; }
        }

        public int StopAtStep
        {
            get { return 0; }
        }

        private ILogger Logger { get; }

        public void AfterUpgrade(bool silent)
        {
        }

        public void BeforeUpgrade(bool silent)
        {
        }

        public IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
        {
            return SqlClientUtils.CreateDbCommand(sql, dbConnection);
        }

        /// <summary>
        /// The timeout is set on a copy of the builder, so the stored connection string keeps its
        /// original Connect Timeout; for example, passing 5 gives a connection whose string carries
        /// Connect Timeout=5, while later calls with no timeout still use the original value.
        /// </summary>
        public IDbConnection CreateDbConnection(int? connectTimeout = null)
        {
            if (connectTimeout == null)
            {
                return new SqlConnection(connectionString.ToString());
            }
            else
            {
                var connection = new SqlConnectionStringBuilder(connectionString.ToString())
                {
                    ConnectTimeout = connectTimeout.Value
                };
                return new SqlConnection(connection.ToString());
            }
        }

        public IDbDataParameter CreateParameter(string name, object value)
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
        /// Hands the stored connection string to SqlClientUtils rather than a caller's connection,
        /// so this call does not run inside any transaction the caller holds.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            return SqlClientUtils.ExecuteNonQuery(sql, connectionString.ToString(), (IDbDataParameter[])null);
        }

        public int ExecuteNonQuery(string sql, IDbDataParameter[] parameters)
        {
            return SqlClientUtils.ExecuteNonQuery(sql, parameters, connectionString.ToString());
        }

        /// <summary>
        /// The command runs on the transaction's own connection and is enlisted in that
        /// transaction; a commandTimeout of -1 keeps the command's default timeout, any other value
        /// replaces it.
        /// </summary>
        public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters, int commandTimeout = -1)
        {
            IDbConnection dbConnection = dbTransaction.Connection;
            using (IDbCommand dbCommand = CreateDbCommand(sql, dbConnection))
            {
                dbCommand.Transaction = dbTransaction;
                if (commandTimeout != -1)
                {
                    dbCommand.CommandTimeout = commandTimeout;
                }

                AddParameters(dbCommand, parameters);
                // Parameters are attached before PrepareDbCommand runs; the using block disposes
                // only the command, and the connection stays with the caller.
                PrepareDbCommand(dbCommand);

                return dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same steps as the transaction overload but with no transaction; the caller owns the
        /// connection and must have opened it, as SqlClient will not run a command on a closed
        /// connection.
        /// </summary>
        public int ExecuteNonQuery(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters, int commandTimeout = -1)
        {
            using (IDbCommand dbCommand = CreateDbCommand(sql, dbConnection))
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

        public IDataReader ExecuteReader(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            return SqlClientUtils.ExecuteReader(dbConnection, sql, parameters);
        }

        public T ExecuteScalar<T>(string sql)
        {
            return SqlClientUtils.ExecuteScalar<T>(sql, connectionString.ToString(), (IDbDataParameter[])null);
        }

        /// <summary>
        /// The scalar result is read as an int, and the connection is passed on through an 'as'
        /// cast to SqlConnection.
        /// </summary>
        public int ExecuteScalar(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            return SqlClientUtils.ExecuteScalar<int>(sql, dbConnection as SqlConnection, parameters);
        }

        public int ExecuteScript(string script, IDbConnection dbConnection)
        {
            return SqlClientUtils.ExecuteNonQuery(script, dbConnection, (IDbDataParameter[])null);
        }

        public int ExecuteScript(string script, IDbTransaction dbTransaction)
        {
            return SqlClientUtils.ExecuteNonQuery(script, dbTransaction, (IDbDataParameter[])null);
        }

        public DataTable GetData(string sql, IDbDataParameter[] parameters = null)
        {
            return SqlClientUtils.GetData(sql, parameters, connectionString.ToString());
        }

        /// <summary>
        /// Returning false reports that cancel errors are not handled by this updater.
        /// </summary>
        public bool HandleCancelError(Exception exception)
        {
            return false;
        }

        public void HideWaitProgress()
        {
        }

        /// <summary>
        /// Only the exception's message is logged, at error level, while the string overload below
        /// logs debug text at info level.
        /// </summary>
        public void LogDebug(Exception exception)
        {
            Logger.LogError(exception.Message);
        }

        public void LogDebug(string message)
        {
            Logger.LogInfo(message);
        }
        
        public void LogInfo(string message)
        {
            Logger.LogInfo(message);
        }

        public void LogSilentError(Exception ex)
        {
            Logger.LogError(ex);
        }

        public void LogSilentError(string message)
        {
            Logger.LogError(message);
        }

        /// <summary>
        /// A null connection is ignored instead of throwing.
        /// </summary>
        public void OpenConnection(IDbConnection dbConnection)
        {
            if (dbConnection != null)
            {
                dbConnection.Open();
            }
        }

        public void PrepareDbCommand(IDbCommand dbCommand)
        {
            SqlClientUtils.PrepareDbCommand(dbCommand);
        }

        /// <summary>
        /// A null transaction is ignored, so a caller can roll back without first checking whether
        /// one was started.
        /// </summary>
        public void Rollback(IDbTransaction dbTransaction)
        {
            if (dbTransaction != null)
            {
                dbTransaction.Rollback();
            }
        }

        public void ShowUpgradeError(Exception exception, DatabaseUpgradeAction action)
        {
            
        }

        public void ShowWaitProgress(bool silent)
        {
        }

        public bool UpgradeConfirmationPrompt()
        {
            return true;
        }

        public bool ValidateDatabase(Action<string> logInfo)
        {
            return true;
        }

        /// <summary>
        /// A null or empty array leaves the command unchanged; otherwise each parameter is added in
        /// array order.
        /// </summary>
        protected static void AddParameters(IDbCommand dbCommand, IDbDataParameter[] dbParameters)
        {
            if (ArrayUtils.IsNullOrEmpty(dbParameters))
            {
                return;
            }

            foreach (IDbDataParameter dbParameter in dbParameters)
            {
                dbCommand.Parameters.Add(dbParameter);
            }
        }
    }
}
