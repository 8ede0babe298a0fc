/*
 * Implements the IDatabaseUpdater contract over the PostgreSQL connection string of a
 * PostgreSqlDatabaseAdapter, so the shared upgrade flow can run scripts against it unattended.
 * Methods that take only SQL open their own connection through OpenNewConnection and dispose it
 * before returning. Methods handed a connection or transaction leave its lifetime to the caller.
 * Commands are created by SqlClientUtils, receive parameters through AddParameters and, in most
 * paths, pass through PrepareDbCommand before running. Prompt and progress hooks are empty or
 * return fixed answers, and log calls are forwarded to the injected ILogger.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using System;
using System.Data;
using System.Globalization;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Npgsql;

namespace SOLROTIA.Console.Common.Business.Database.Schema
{
    public class PostgreSqlSOLROTIADatabaseUpdater : IDatabaseUpdater
    {
        public PostgreSqlSOLROTIADatabaseUpdater(ILogger logger, PostgreSqlDatabaseAdapter adapter)
        {
            this.Adapter = adapter;
            this.Logger = logger;
            // The adapter's string is parsed once into a builder; CreateDbConnection copies it
            // rather than changing it, so a per-call timeout never carries over into later
            // connections.
            this.connectionString = new NpgsqlConnectionStringBuilder(adapter.ConnectionString);
		}

		public PostgreSqlDatabaseAdapter Adapter { get; private set; }

        /// <summary>
        /// These fixed answers present the upgrade flow with a silent, administrator-level,
        /// non-debug context, and the prompt methods further down all return true, so no step waits
        /// for a person.
        /// </summary>
        public bool AllowBetaDatabaseUpgrade => true;

		public bool AllowNonUpgradedDataSource => false;

        /// <summary>
        /// Username and Database are read from the parsed connection string exactly as the adapter
        /// supplied them.
        /// </summary>
        public string CurrentLoggedUserName => connectionString?.Username;


		public string Database => connectionString?.Database;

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
            get { return ServerType.PostgreSQL; }
        }

        public bool SilentUpdate
        {
            get { return true; }
        }

        public string SQLTablePrefix => "dbo.";

		public int StopAtStep
        {
            get { return 0; }
        }

        private readonly NpgsqlConnectionStringBuilder connectionString;

        private ILogger Logger { get; }

		public void AfterUpgrade(bool silent)
		{
		}

		public void BeforeUpgrade(bool silent)
        {
        }

        public void ConfigureVersionManagementPrompt(Version minVersion, Version maxVersion)
        {
        }

        public IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
        {
            return SqlClientUtils.CreateDbCommand(sql, dbConnection);
        }

        /// <summary>
        /// With no timeout the stored string is used unchanged; otherwise a copy gets Npgsql's
        /// Timeout keyword, e.g. connectTimeout 15 yields a string with Timeout=15 while the stored
        /// builder keeps its original value.
        /// </summary>
        public IDbConnection CreateDbConnection(int? connectTimeout = null)
        {
			if (connectTimeout is null)
			{
				return PostgreSqlClient.CreateConnection(this.connectionString.ToString());
			}

			var builder = new NpgsqlConnectionStringBuilder(this.connectionString.ToString())
			{
				Timeout = connectTimeout.Value
			};

			return PostgreSqlClient.CreateConnection(builder.ToString());
		}

        public IDbDataParameter CreateParameter(string name, object value)
        {
            return new NpgsqlParameter
            {
                ParameterName = name,
                Value = PostgreSqlClient.NormalizeParameterValue(value)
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
        /// Opens a dedicated connection, runs the statement with no parameters and the default
        /// timeout, returns the provider's affected-row count, and disposes the connection on the
        /// way out, even when the statement throws.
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
		/// Precondition: dbTransaction must not be null, since its Connection is read first.
		/// Binding the command to the transaction makes the statement commit or roll back with it.
		/// A commandTimeout of -1 keeps the provider default; any other value, such as 120,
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
		/// Same steps as the transaction overload but with no transaction; dbConnection belongs to
		/// the caller, must already be open for ADO.NET to execute, and is not closed here.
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
        /// Unlike the other overloads, this one sets a fixed 600-second command timeout; the
        /// returned reader and its open connection belong to the caller, who must dispose them.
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
        /// Runs on its own connection with no parameters and no PrepareDbCommand. Null or DBNull
        /// give default(T), so 0 for int and null for int?. A value already of type T is returned
        /// as is; otherwise it is converted to T's underlying type, so a bigint 5 requested as int?
        /// becomes int 5 and then int?. Convert.ChangeType throws when no conversion exists.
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
        /// Null or DBNull become 0, so an empty result and a real 0 look the same to callers. Other
        /// values go through Convert.ToInt32: bigint 42 gives 42, and a value beyond the Int32
        /// range throws OverflowException.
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
        /// Both script overloads send the whole script as a single parameterless command through
        /// ExecuteNonQuery, with the default timeout.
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
        /// Debug output is mapped onto the logger's two levels: an exception logs only its message
        /// at error level, while LogSilentError(Exception) hands the whole exception to the logger.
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
        /// A null connection is ignored; any other connection is opened as is.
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
        /// Null is ignored, so a failure that happens before a transaction was begun can still call
        /// this without a check.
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
        /// A null or empty array leaves the command untouched; otherwise the parameters are added
        /// in array order.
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
        /// Returns an opened connection that the caller must dispose; each caller in this class
        /// wraps it in a using block.
        /// </summary>
        private IDbConnection OpenNewConnection()
        {
            var connection = this.CreateDbConnection();
            connection.Open();
            return connection;
        }
    }
}
