/*
 * Implements IDatabaseUpdater over a SQLite connection string with Microsoft.Data.Sqlite, so the
 * shared upgrade flow can run unattended against a SQLite database. Each connection is built fresh
 * from the stored string with foreign key enforcement switched on. Methods given only SQL open and
 * dispose their own connection through OpenNewConnection, and methods given a connection or
 * transaction leave its lifetime to the caller. Commands are SqliteCommand instances that get
 * parameters through AddParameters and, in most paths, pass through PrepareDbCommand. Prompt and
 * progress hooks are empty or fixed, and log calls go to the injected ILogger.
 */
using Daldevel;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Microsoft.Data.Sqlite;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace SOLROTIA.Console.Common.Business.Database.Schema
{
    public class SqliteSOLROTIADatabaseUpdater : IDatabaseUpdater
    {
        public SqliteSOLROTIADatabaseUpdater(ILogger logger, string connectionString)
        {
            this.Logger = logger;
            // The string is parsed once here, so an unsupported keyword makes the builder throw at
            // construction rather than at first connection.
            this.connectionString = new SqliteConnectionStringBuilder(connectionString);
        }

        public bool AllowBetaDatabaseUpgrade => true;

        public bool AllowNonUpgradedDataSource => false;

        /// <summary>
        /// No user name applies to this connection, so the value is empty, and Database reports the
        /// builder's Data Source value.
        /// </summary>
        public string CurrentLoggedUserName => string.Empty;


        public string Database => connectionString.DataSource;

        /// <summary>
        /// Fixed answers give the upgrade flow a silent, administrator-level, non-debug context;
        /// together with the prompts below returning true, nothing waits for input.
        /// </summary>
        public bool IsAdministrator
        {
            get { return true; }
        }

        public bool IsControlKeyPressed
        {
            get { return false; }
        }

        public bool IsDebug
        {
            get { return false; }
        }

        public bool IsDevelopmentComputer
        {
            get { return false; }
        }

        public bool IsSystemAdministrator
        {
            get { return true; }
        }

        public int MaxUpgradeRetry
        {
            get { return 3; }
        }

        public string Name => "BRAROVAN";

        public ServerType ServerType
        {
            get { return ServerType.SQLite; }
        }

        public bool SilentUpdate
        {
            get { return true; }
        }

        /// <summary>
        /// The prefix is empty here, whereas the PostgreSQL updater returns "dbo.".
        /// </summary>
        public string SQLTablePrefix => string.Empty;

        public int StopAtStep
        {
            get { return 0; }
        }

        private readonly SqliteConnectionStringBuilder connectionString;
        private SOLROTIA.Console.Common.Business.Helper.Log.ILogger Logger { get; }

        public void AfterUpgrade(bool silent)
        {
        }

        public void BeforeUpgrade(bool silent)
        {
        }

        public void ConfigureVersionManagementPrompt(Version minVersion, Version maxVersion)
        {
        }

        /// <summary>
        /// The cast requires a SqliteConnection: any other IDbConnection implementation throws
        /// InvalidCastException.
        /// </summary>
        public IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
        {
            return new SqliteCommand(sql, (SqliteConnection)dbConnection);
        }

        /// <summary>
        /// Each call copies the stored string and enables Foreign Keys on the copy, so constraint
        /// checks apply to every connection made here without changing the stored builder; e.g.
        /// connectTimeout 30 sets Default Timeout=30 on that copy only.
        /// </summary>
        public IDbConnection CreateDbConnection(int? connectTimeout = null)
        {
            var builder = new SqliteConnectionStringBuilder(connectionString.ConnectionString)
            {
                ForeignKeys = true
            };

            // Override connection-string Default Timeout only when the caller provides an explicit value.
            if (connectTimeout.HasValue)
            {
                builder.DefaultTimeout = connectTimeout.Value;
            }

            return new SqliteConnection(builder.ConnectionString);
        }

        /// <summary>
        /// A null value is stored as DBNull.Value so that it binds as SQL NULL; any other value is
        /// kept unchanged.
        /// </summary>
        public IDbDataParameter CreateParameter(string name, object value)
        {
            return new SqliteParameter
            {
                ParameterName = name,
                Value = value ?? DBNull.Value
            };
        }

        public bool DatabaseBreakingChangeScriptsPrompt()
        {
            return true;
        }

        public void DatabaseVersionInit(int dbVersion)
        {
        }

        /// <summary>
        /// Opens a dedicated connection, runs the statement without parameters, returns the
        /// affected-row count, and disposes the connection even if execution throws.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            using (var connection = this.OpenNewConnection())
            {
                return this.ExecuteNonQuery(sql, connection, null);
            }
        }

        public int ExecuteNonQuery(String sql, IDbDataParameter[] parameters)
        {
            using (var connection = this.OpenNewConnection())
            {
                return this.ExecuteNonQuery(sql, connection, parameters);
            }
        }

        /// <summary>
        /// Precondition: dbTransaction must not be null, since its Connection is read first. The
        /// command joins the transaction, so its effects commit or roll back with it. A
        /// commandTimeout of -1 keeps the provider default, and any other value, such as 60,
        /// replaces it in seconds.
        /// </summary>
        public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters, int commandTimeout = -1)
        {
            var connection = dbTransaction.Connection;

            using (IDbCommand command = this.CreateDbCommand(sql, connection))
            {
                command.Transaction = dbTransaction;

                if (commandTimeout != (-1))
                {
                    command.CommandTimeout = commandTimeout;
                }

                AddParameters(command, parameters);

                this.PrepareDbCommand(command);

                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The caller owns dbConnection, which must already be open; this overload neither opens
        /// nor closes it.
        /// </summary>
        public int ExecuteNonQuery(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters, int commandTimeout = -1)
        {
            using (IDbCommand command = CreateDbCommand(sql, dbConnection))
            {
                if (commandTimeout != (-1))
                {
                    command.CommandTimeout = commandTimeout;
                }

                AddParameters(command, parameters);

                PrepareDbCommand(command);

                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A fixed 600-second timeout applies here only; the reader and its connection stay with
        /// the caller, who must dispose them.
        /// </summary>
        public IDataReader ExecuteReader(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            using (IDbCommand command = this.CreateDbCommand(sql, dbConnection))
            {
                command.CommandTimeout = 600;

                AddParameters(command, parameters);

                this.PrepareDbCommand(command);

                return command.ExecuteReader();
            }
        }

        /// <summary>
        /// Runs on its own connection with no parameters or PrepareDbCommand. Null or DBNull give
        /// default(T). SQLite hands integers back as long, so an int request goes through
        /// Convert.ChangeType: a COUNT of 7 arrives as long 7 and is returned as int 7, and int?
        /// works through its underlying int.
        /// </summary>
        public T ExecuteScalar<T>(string sql)
        {
            using (var connection = this.OpenNewConnection())
            {
                using (IDbCommand dbCommand = this.CreateDbCommand(sql, connection))
                {
                    object value = dbCommand.ExecuteScalar();

                    if (value == null || value is DBNull)
                        return default(T);

                    if (value is T)
                        return (T)value;

                    var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

                    return (T)Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Null or DBNull give 0, the same as a real zero. Other values are converted with
        /// Convert.ToInt32, so a long of 3 gives 3, while a long above Int32.MaxValue throws
        /// OverflowException.
        /// </summary>
        public int ExecuteScalar(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            using (IDbCommand dbCommand = this.CreateDbCommand(sql, dbConnection))
            {
                AddParameters(dbCommand, parameters);

                this.PrepareDbCommand(dbCommand);

                object value = dbCommand.ExecuteScalar();

                if (value == null || value == DBNull.Value)
                    return 0;

                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Scripts are sent whole as one parameterless command through ExecuteNonQuery, with the
        /// default timeout.
        /// </summary>
        public int ExecuteScript(string script, IDbConnection dbConnection)
        {
            return this.ExecuteNonQuery(script, dbConnection, null);
        }

        public int ExecuteScript(string script, IDbTransaction dbTransaction)
        {
            return this.ExecuteNonQuery(script, dbTransaction, null);
        }

        public DataTable GetData(string sql, IDbDataParameter[] parameters = null)
        {
            using (var connection = this.OpenNewConnection())
            using (IDbCommand command = this.CreateDbCommand(sql, connection))
            {
                AddParameters(command, parameters);

                this.PrepareDbCommand(command);

                //Everything goes into a datatable and not an IDataReader because
                //We don't want the possibility to leave the connection opened.
                DataTable dt = new DataTable();
                using (var reader = command.ExecuteReader())
                {
                    dt.Load(reader);
                    return dt;
                }
            }
        }

        public bool HandleCancelError(Exception exception)
        {
            return false;
        }

        public void HideWaitProgress()
        {
        }

        /// <summary>
        /// Debug calls are mapped onto the logger's error and info levels; for an exception only
        /// its message is logged, while LogSilentError(Exception) passes the full exception.
        /// </summary>
        public void LogDebug(Exception exception)
        {
            Logger.LogError(exception.Message);
        }

        public void LogDebug(string message)
        {
            Logger.LogInfo(message);
        }

        public void LogError(string message)
        {
            Logger.LogError(message);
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
        /// A null connection is skipped; any other connection has Open called on it.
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
        /// Null is skipped, so error paths can call this whether or not a transaction was begun.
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
            // No validation needed for SOLROTIA, just return success.
            return true;
        }

        /// <summary>
        /// A null or empty array is a no-op; otherwise the parameters are appended in array order.
        /// </summary>
        protected static void AddParameters(IDbCommand dbCommand, IDbDataParameter[] dbParameters)
        {
            if (ArrayUtils.IsNullOrEmpty(dbParameters))
            {
                return;
            }

            foreach (var p in dbParameters)
            {
                dbCommand.Parameters.Add(p);
            }
        }

        /// <summary>
        /// Hands back an opened connection that the caller must dispose; every caller in this class
        /// does so with a using block.
        /// </summary>
        private IDbConnection OpenNewConnection()
        {
            var connection = this.CreateDbConnection();
            connection.Open();
            return connection;
        }
    }
}
