/*
 * Reads and writes the console's application database on PostgreSQL through Npgsql, covering the
 * database's life cycle, settings, logs, services, licences and user accounts. Nearly every public
 * method opens its own connection, runs one statement and disposes the connection. Many of them
 * catch exceptions, log them and return false, null, 0 or an empty collection instead of throwing.
 * SQL can be written with positional "?" placeholders or with "@Name" parameters. CreateDbCommand
 * and PrepareDbCommand turn each "?" into a parameter name in array order, so the order of every
 * parameter array is part of its query. User saves and app-setting saves run inside one
 * transaction, with existence checks deciding between UPDATE and INSERT.
 */
using Daldevel.RemoteDesktopManager.Business.Entities;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Models;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Database.Connection.Model;
using SOLROTIA.Console.Common.Business.Database.Connection;
using SOLROTIA.Console.Common.Business.Database.User;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.Utils;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Globalization;
using Daldevel.Utils.Sql;
using Npgsql;
using DbErrorCode = Daldevel.Utils.Sql.ErrorCode;

namespace SOLROTIA.Console.Common.Business.Database
{
    public class PostgreSqlDatabaseAdapter : IDatabaseAdapter
    {
        /// <summary>
        /// Name of the target database, taken from the caller's connection string before the
        /// builder is pointed at the maintenance database. It is used for quoting in CREATE/DROP
        /// DATABASE and as the pg_stat_activity filter.
        /// </summary>
        private readonly string databaseName;
        /// <summary>
        /// Backing field for the SOLROTIAUpdater property. It is created on first access and then
        /// reused.
        /// </summary>
        private PostgreSqlSOLROTIADatabaseUpdater solrotiaUpdater;

        /// <summary>
        /// Builds two connection strings from one input. ConnectionString targets the application
        /// database. ServerConnectionString is the same string with Database switched to
        /// "postgres", because PostgreSQL cannot create or drop the database a session is connected
        /// to.
        /// </summary>
        public PostgreSqlDatabaseAdapter(string connectionString, ILogger logger)
        {
            this.Logger = logger;
            ConnectionString = connectionString;

            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(connectionString);
            this.databaseName = builder.Database;
            builder.Database = "postgres";
            ServerConnectionString = builder.ToString();
        }

        public string ConnectionString { get; }

        public bool Contained => false;

        /// <summary>
        /// Lazily creates the updater on first use and passes this adapter to it. GetSchema,
        /// RebuildIndexes and Update all share this one instance.
        /// </summary>
        public PostgreSqlSOLROTIADatabaseUpdater SOLROTIAUpdater => this.solrotiaUpdater ?? (this.solrotiaUpdater = new PostgreSqlSOLROTIADatabaseUpdater(Logger, this));

        public DatabaseEngine Engine => DatabaseEngine.PostgreSql;

        public string ServerConnectionString { get; }

        public bool UseIntegratedSecurity => false;

        private ILogger Logger { get; }

        /// <summary>
        /// Maps the parameter object onto an Npgsql builder. Null text fields become empty strings,
        /// and the port is set only when it is positive, so 0 or a negative value keeps Npgsql's
        /// default port.
        /// </summary>
        public static string GetConnectionString(ConnectionStringParameters parameters)
        {
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder
            {
                Host = parameters.Host ?? string.Empty,
                Username = parameters.UserId ?? string.Empty,
                Password = parameters.Password ?? string.Empty,
                Database = parameters.Database ?? string.Empty,
                MaxPoolSize = parameters.MaxPoolSize,
                MinPoolSize = parameters.MinPoolSize,
                Timeout = parameters.Timeout
            };

            if (parameters.Port > 0)
            {
                builder.Port = parameters.Port;
            }

            // Each custom property is "key=value" text. For example, " Pooling = false " becomes
            // key "Pooling" and value "false" after trimming. An entry with no '=' or with '='
            // first (empty key) is skipped.
            foreach (string sqlProperty in parameters.CustomSqlProperties ?? Enumerable.Empty<string>())
            {
                int equalIndex = sqlProperty.IndexOf('=');
                if (equalIndex <= 0)
                {
                    continue;
                }

                // The builder's indexer throws ArgumentException for keys or values it does not
                // accept. Such entries are dropped silently and the remaining properties still
                // apply.
                try
                {
                    builder[sqlProperty.Substring(0, equalIndex).Trim()] = sqlProperty
                        .Substring(equalIndex + 1, sqlProperty.Length - equalIndex - 1)
                        .Trim();
                }
                catch (ArgumentException)
                {
                }
            }

            // The SSL mode is assigned after the custom properties, so it overrides any SslMode
            // given among them.
            builder.SslMode = parameters.PostgreSqlSslMode.ToNpgsqlSslMode();

            return builder.ConnectionString;
        }

        /// <summary>
        /// Writes one row to LogMessage. Any failure, including a failure to connect, goes only to
        /// the logger, so callers never see an exception from logging.
        /// </summary>
        public void AddLogMessage(string title, string message, LogMessageCategory logMessageCategory, LogMessageType logMessageType)
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@Message", message),
                        CreateParameter("@Title", title),
                        CreateParameter("@Category", logMessageCategory),
                        CreateParameter("@MessageType", logMessageType)
                    };

                    ExecuteNonQuery("INSERT INTO LogMessage (Message, Title, Category, MessageType) VALUES (@Message, @Title, @Category, @MessageType)", dbConnection, parameters);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }
        }

        /// <summary>
        /// Returns true only when the current role has CREATEROLE or is a superuser, and IsDbOwner
        /// also agrees. IsDbOwner opens a second connection. If there is no matching role row, the
        /// scalar is null and the result is false.
        /// </summary>
        public bool CanAlterLoginUsers()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    int? hasRights = ExecuteScalar<int?>("SELECT CASE WHEN rolcreaterole OR rolsuper THEN 1 ELSE 0 END FROM pg_catalog.pg_roles WHERE rolname = current_user", dbConnection);

                    return hasRights == 1 && IsDbOwner();
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns true if it connects successfully.
        /// </summary>
        public bool ConfigurationIsValid()
        {
            try
            {
                // GetOpenedConnection throws rather than returning null when it cannot connect.
                // The catch is therefore what yields false, and the failure is not logged.
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    return dbConnection != null;
                }
            }
            catch
            {
                return false;
            }
        }

        public bool CreateDatabase()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedServerConnection())
                {
                    // CREATE DATABASE takes no bind parameters, so the name is spliced in as a
                    // quoted identifier. The statement runs on the server connection.
                    ExecuteNonQuery("CREATE DATABASE " + GetSafeDatabaseName(), dbConnection);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        public bool DatabaseExists()
        {
            try
            {
                // Any failure to open is reported as "does not exist", whatever the cause: a
                // missing database, bad credentials or an unreachable host. Nothing is logged.
                using (NpgsqlConnection dbConnection = PostgreSqlClient.CreateConnection(ConnectionString))
                {
                    dbConnection.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public bool DeleteDatabase()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedServerConnection())
                {
                    // DROP DATABASE fails while other sessions are connected to the target. This
                    // call first ends every other backend on that database and excludes this
                    // session's own pid from the list.
                    ExecuteNonQuery("SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = @DatabaseName AND pid <> pg_backend_pid()", dbConnection, new NpgsqlParameter[]
                    {
                        CreateParameter("@DatabaseName", this.databaseName)
                    });

                    ExecuteNonQuery("DROP DATABASE " + GetSafeDatabaseName(), dbConnection);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// When dbo.Services is absent, the call returns true as if the delete succeeded.
        /// SupportsServicesStatus opens its own connection before this one.
        /// </summary>
        public bool DeleteServiceById(Guid serviceId)
        {
            if (!SupportsServicesStatus())
            {
                return true;
            }

            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@ID", serviceId)
                    };

                    ExecuteNonQuery("DELETE FROM dbo.Services Where ID = @ID", dbConnection, parameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Same flow as DeleteServiceById but removes every row of one service type. It also
        /// reports true when the Services table does not exist.
        /// </summary>
        public bool DeleteServicesByType(ServiceType serviceType)
        {
            if (!SupportsServicesStatus())
            {
                return true;
            }

            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@ServiceType", serviceType)
                    };

                    ExecuteNonQuery("DELETE FROM dbo.Services Where ServiceType = @ServiceType", dbConnection, parameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Only logs a warning. It always returns false and touches no data.
        /// </summary>
        public bool DisableAllUsersPrivateVaultCustomSecurity()
        {
            OnLogWarning("Disabling private vault custom security is not supported on PostgreSQL yet.");
            return false;
        }

        /// <summary>
        /// Returns an empty list when there is no encryption config or no connection string. On
        /// success it returns an array of all rows. If a row fails to decrypt, the rows collected
        /// before it are returned after the error is logged.
        /// </summary>
        public IEnumerable<AppSetting> GetAppSettings(EncryptionConfig encryptionConfig)
        {
            List<AppSetting> appSettings = new List<AppSetting>();

            if (encryptionConfig is null)
            {
                return appSettings;
            }

            if (string.IsNullOrEmpty(this.ConnectionString))
            {
                return appSettings;
            }

            try
            {
                DataTable dataSet = GetDataTable("select Name, Value, Encrypt from dbo.AppSettings", null);

                foreach (DataRow row in dataSet.Rows)
                {
                    AppSetting appSetting = new AppSetting()
                    {
                        Encrypt = row.GetBoolField("Encrypt", false),
                        Name = row.GetStringField("Name")
                    };

                    string rowValue = row.GetStringField("Value");
                    // A value is decrypted with TokenStorageKey only when its Encrypt column is
                    // true. A missing Encrypt value reads as false, so the text is returned as
                    // stored.
                    appSetting.Value = appSetting.Encrypt ? UnsafeAdvancedEncryptionManager.AdvancedDecrypt(rowValue, encryptionConfig.TokenStorageKey!) : rowValue;
                    appSettings.Add(appSetting);
                }

                return appSettings.ToArray();
            }
            catch (Exception e)
            {
                OnLogError(e);
            }

            return appSettings;
        }

        public IEnumerable<AzureADJITCVEPotentialUser> GetAzureADJITCVEPotentialUsers()
        {
            OnLogWarning("Azure AD JIT CVE analysis is not supported on PostgreSQL yet.");
            return Array.Empty<AzureADJITCVEPotentialUser>();
        }

        /// <summary>
        /// Unlike GetVersion, which returns -1 on failure, this returns 0 on failure and logs the
        /// error. An empty DatabaseInfo table also yields 0 through ConvertScalar's default.
        /// </summary>
        public int GetDatabaseVersion()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    return ExecuteScalar<int>("SELECT DatabaseVersion FROM dbo.DatabaseInfo", dbConnection);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return 0;
        }

        /// <summary>
        /// Reads the XML from DatabaseInfo.Settings and removes the VaultTemplates element before
        /// deserializing. A null Settings value makes XElement.Parse throw, so the method logs the
        /// error and returns null.
        /// </summary>
        public DataSourceSettings GetDataSourceSettings()
        {
            try
            {
                string v = null;

                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    v = ExecuteScalar<string>("SELECT Settings FROM dbo.DatabaseInfo", dbConnection);
                }

                XElement xe1 = XElement.Parse(v);
                XElement xe2 = xe1.Element("VaultTemplates");
                xe2?.Remove();

                return DataSourceSettings.FromXml(xe1.ToString());
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Has no try/catch, so database errors reach the caller. Only the first matching row is
        /// used, and the result is null when the user ID has no UserAccount row.
        /// </summary>
        public DataSourceUserSettings GetDataSourceUserSettings(Guid userId)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", userId)
            };

            const string query = "\r\nSELECT UserSettings \r\nFROM UserAccount\r\nWHERE ID = @ID";

            DataTable dataSet = GetDataTable(query, parameters);
            DataRow row = dataSet.Rows.Cast<DataRow>().FirstOrDefault();

            if (row == null) return null;

            return SerializationManager.LoadObjectFromString<DataSourceUserSettings>(row.GetNullableStringField("UserSettings"));
        }

        /// <summary>
        /// Returns an empty list when the encryption config is missing or the query fails.
        /// DomainConfigurationHelper turns every row of the table into a model using that config.
        /// </summary>
        public IEnumerable<DomainConfigurationModel> GetDomains(EncryptionConfig encryptionConfig)
        {
            List<DomainConfigurationModel> domainConfigurations = new List<DomainConfigurationModel>();

            if (encryptionConfig is null)
            {
                return domainConfigurations;
            }

            try
            {
                DataTable dataTable = GetDataTable("SELECT * from dbo.DomainConfiguration", null);
                domainConfigurations.AddRange(new DomainConfigurationHelper(encryptionConfig).GetDomainConfigurationModelsFromRows(dataTable.Rows.Cast<DataRow>()));
                return domainConfigurations;
            }
            catch (Exception e)
            {
                OnLogError(e);
            }

            return domainConfigurations;
        }

        /// <summary>
        /// Returns null when the config or the connection string is missing, or on any error other
        /// than a missing column.
        /// </summary>
        public ConsolePassword GetSOLROTIAConsolePassword(EncryptionConfig config)
        {
            if (config is null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(this.ConnectionString))
            {
                return null;
            }

            try
            {
                byte[] serialized;

                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    // ConsoleInfo holds hex text. It is decoded to bytes, decrypted with
                    // PasswordStorageKey, and then deserialized. This must stay the exact inverse
                    // of SetSOLROTIAConsolePassword.
                    serialized = ExecuteScalar<string>("SELECT ConsoleInfo FROM dbo.DatabaseInfo", dbConnection).HexStringToByteArray();
                }

                return UnsafeAdvancedEncryptionManager.AdvancedDecrypt(serialized, config.PasswordStorageKey!).LoadObjectFromBytes<ConsolePassword>(true);
            }
            catch (PostgresException e) when (e.SqlState == "42703")
            {
                OnLogError(e);
                return new ConsolePassword()
                {
                    PasswordState = SOLROTIAConsolePasswordState.PasswordDisabled
                };
            }
            catch (Exception e)
            {
                OnLogError(e);
            }

            return null;
        }

        /// <summary>
        /// Has no try/catch. For each user of type 0, it matches connections stored in two
        /// repositories: one whose ID equals the user ID, and one returned by
        /// fn_GetUserSettingsVaultId. Rows whose Data contains "&lt;?xml" are left out.
        /// </summary>
        public IEnumerable<SimpleConnectionData> GetEncryptedUserVaultsConnections()
        {
            List<SimpleConnectionData> result = new List<SimpleConnectionData>();
            GetDataTable(@"
SELECT c.ID, c.RepositoryID, c.Data, c.ConnectionType, v.OwnerUserId
FROM dbo.Connections c
    INNER JOIN (
        SELECT u.ID AS VaultID, u.ID AS OwnerUserId
        FROM dbo.UserSecurity u
        WHERE u.UserType = 0
        UNION ALL
        SELECT dbo.fn_GetUserSettingsVaultId(u.ID) AS VaultID, u.ID AS OwnerUserId
        FROM dbo.UserSecurity u
        WHERE u.UserType = 0
    ) v ON v.VaultID = c.RepositoryID
WHERE c.Data NOT LIKE '%<?xml%'
").Rows.Cast<DataRow>().ForEach(row =>
            {
                SimpleConnectionData data = SimpleConnectionData.InitFromDataRow(row);
                // OwnerUserId is not filled by InitFromDataRow. It is read here as text and
                // converted to a Guid.
                data.OwnerUserId = row.GetStringField(nameof(data.OwnerUserId)).ToGuid();
                result.Add(data);
            });

            return result;
        }

        /// <summary>
        /// LogMessageWhereClauseBuilder emits SQL Server style text with SqlParameter objects.
        /// ISNULL( is rewritten to COALESCE( without regard to case, and the parameters are copied
        /// into Npgsql ones.
        /// </summary>
        public LogMessage[] GetLatestServerLogs(LogFilter filter, int limit)
        {
            LogMessageWhereClauseBuilder builder = new LogMessageWhereClauseBuilder();
            (string clause, SqlParameter[] parameters) = builder.Build(filter);

            string query = "SELECT * FROM dbo.LogMessage";

            if (!string.IsNullOrWhiteSpace(clause))
            {
                query += " WHERE " + clause.Replace("ISNULL(", "COALESCE(", StringComparison.OrdinalIgnoreCase);
            }

            query += " ORDER BY CreationDate DESC LIMIT @TopCount";

            NpgsqlParameter[] npgsqlParameters = ConvertParameters(parameters);
            // The limit is appended as the last parameter. For example, with two filter parameters
            // and limit 50, the array holds the two filter values followed by @TopCount = 50.
            NpgsqlParameter[] allParameters = new NpgsqlParameter[npgsqlParameters.Length + 1];
            Array.Copy(npgsqlParameters, allParameters, npgsqlParameters.Length);
            allParameters[allParameters.Length - 1] = CreateParameter("@TopCount", limit);

            DataTable table = GetDataTable(query, allParameters);

            // When the filter asks for local dates, each row's dates are converted to local time
            // while rows become LogMessage objects.
            return ConvertToLogMessage(table, filter.DateKind == ConnectionLogGridDateKind.Local);
        }

        /// <summary>
        /// Matches by plain text search on the stored RepositorySettings. Any repository whose
        /// settings contain the tag "&lt;SecurityProviderSettings&gt;" is included.
        /// </summary>
        public IEnumerable<string> GetNamesFromRepositoriesWithSecurityProviders()
        {
            return GetDataTable(@"
SELECT 
    Name 
FROM 
    Repository 
WHERE 
    RepositorySettings IS NOT NULL AND 
    RepositorySettings LIKE '%<SecurityProviderSettings>%'").Rows.Cast<DataRow>().Select(row => row.GetStringField("Name"));
        }

        /// <summary>
        /// Returns the raw Licenses column text. There is no try/catch, so connection and query
        /// errors reach the caller.
        /// </summary>
        public string GetObfuscatedLicenses()
        {
            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            {
                return ExecuteScalar<string>("SELECT Licenses FROM DatabaseInfo", dbConnection);
            }
        }

        /// <summary>
        /// Counts each provider's privileges and each privilege set's entries. A set is kept only
        /// when both counts are equal. For example, a provider with 3 privileges returns only sets
        /// holding 3 entries. The result pairs the provider label with the set name.
        /// </summary>
        public IEnumerable<ProviderPriviledgeSet> GetProviderPriviledgeSetWithAllGroups()
        {
            try
            {
                return GetDataTable(@"SELECT
    jp.ProviderId,
    jps.Name AS PrivilegedSetName,
    pc.Label AS ProviderName
FROM
    (SELECT
        ProviderId,
        COUNT(*) AS nbOfSelectedGroup
     FROM dbo.JitProviderPrivilege
     GROUP BY ProviderId) jp
LEFT JOIN
    (SELECT
        jpsjpp.JitProviderSetID,
        jps.ProviderId,
        jps.Name,
        COUNT(*) AS nbOfSelectedGroupInPrivilegedSet
     FROM dbo.JitProviderSetJitProviderPrivilege as jpsjpp
     LEFT JOIN dbo.JitProviderSet as jps
        ON jps.ID = jpsjpp.JitProviderSetID
     GROUP BY jpsjpp.JitProviderSetID, jps.ProviderId, jps.Name) jps
    ON jp.ProviderId = jps.ProviderId
LEFT JOIN
    dbo.PamCredential pc
    ON pc.ID = jp.ProviderId
WHERE jp.nbOfSelectedGroup = jps.nbOfSelectedGroupInPrivilegedSet
ORDER BY jp.ProviderId;")
                    .Rows
                    .Cast<DataRow>()
                    .Select(row => new ProviderPriviledgeSet(
                        row.GetStringField("ProviderName"),
                        row.GetStringField("PrivilegedSetName")));
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return Enumerable.Empty<ProviderPriviledgeSet>();
            }
        }

        /// <summary>
        /// Retrieve single schema text which contains all table create statement.
        /// </summary>
        /// <param name="consoleVersion">Version of the console.</param>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="databaseScriptsPath">Path of all db scripts used to generate schema.</param>
        /// <returns>Complete schema in single file.</returns>
        public string GetSchema(string consoleVersion, string instanceName, string instanceVersion, string databaseScriptsPath)
        {
            // Delegates to SchemaManager with the shared updater, passing false as its last
            // argument.
            return SchemaManager.GetSchema(this.Logger, this.SOLROTIAUpdater, databaseScriptsPath, consoleVersion, instanceName, instanceVersion, false);
        }

        /// <summary>
        /// Builds the same filtered query as GetLatestServerLogs, but with no ordering and no row
        /// limit.
        /// </summary>
        public LogMessage[] GetServerLogs(LogFilter filter)
        {
            LogMessageWhereClauseBuilder builder = new LogMessageWhereClauseBuilder();
            (string clause, SqlParameter[] parameters) = builder.Build(filter);

            string query = "SELECT * FROM dbo.LogMessage";

            if (!string.IsNullOrWhiteSpace(clause))
            {
                query += " WHERE " + clause.Replace("ISNULL(", "COALESCE(", StringComparison.OrdinalIgnoreCase);
            }

            DataTable table = GetDataTable(query, ConvertParameters(parameters));

            return ConvertToLogMessage(table, filter.DateKind == ConnectionLogGridDateKind.Local);
        }

        /// <summary>
        /// Logs a warning and returns 0, because there is no such level on PostgreSQL.
        /// </summary>
        public byte GetSQLCompatibilityLevel()
        {
            OnLogWarning("SQL compatibility level does not apply to PostgreSQL.");
            return 0;
        }

        /// <summary>
        /// Selects users that either have ConnectionOverridesSafe set, or have a "UserOverride"
        /// connection in the repository returned by fn_GetUserSettingsVaultId for them.
        /// </summary>
        public IEnumerable<UserSpecificSettings> GetUsersWithUserSpecificSettings()
        {
            return GetDataTable(@"SELECT ua.ID, ua.ConnectionOverridesSafe
FROM dbo.UserAccount ua
WHERE ua.ConnectionOverridesSafe IS NOT NULL
   OR EXISTS (
       SELECT 1
       FROM dbo.Connections c
       WHERE c.RepositoryID = dbo.fn_GetUserSettingsVaultId(ua.ID)
         AND c.ConnectionSubType = 'UserOverride'
   )").Rows.Cast<DataRow>().Select(UserSpecificSettings.InitFromDataRow);
        }

        /// <summary>
        /// Returns -1 on any failure, without logging, and HasVersionNumber relies on that value. A
        /// null DatabaseVersion becomes 0 through COALESCE. An empty table also returns 0, because
        /// ConvertScalar maps a null scalar to default(int).
        /// </summary>
        public int GetVersion()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    return ExecuteScalar<int>("SELECT COALESCE(DatabaseVersion, 0) FROM dbo.DatabaseInfo LIMIT 1", dbConnection);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Counts only rows flagged Encrypt = TRUE. A table holding only plain settings returns
        /// false, and so does any query error.
        /// </summary>
        public bool HasAppSettings()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    int? result = ExecuteScalar<int?>("SELECT 1 FROM dbo.AppSettings WHERE Encrypt = TRUE LIMIT 1", dbConnection);

                    return result != null;
                }
            }
            catch
            {
                return false;
            }
        }

        public bool HasDataSourceSettings()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    int? result = ExecuteScalar<int?>("SELECT 1 FROM dbo.DatabaseInfo WHERE Settings IS NOT NULL LIMIT 1", dbConnection);

                    return result != null;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True whenever GetVersion did not fail. Versions of 0, including an empty DatabaseInfo
        /// table, count as present.
        /// </summary>
        public bool HasVersionNumber()
        {
            return GetVersion() >= 0;
        }

        /// <summary>
        /// Creates nothing. It logs an info line and always reports success.
        /// </summary>
        public bool InitializeDatabaseSchema()
        {
            OnLogInfo("PostgreSQL database: schema is created by the upgrade baseline, nothing to initialize.");
            return true;
        }

        /// <summary>
        /// Writes a fresh default settings object into DatabaseInfo. The UPDATE has no WHERE
        /// clause, so every DatabaseInfo row is changed. Both cache IDs get new random UUIDs on
        /// each call.
        /// </summary>
        public bool InitializeDataSourceSettings()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    // ApplyDefaultSettings gives the new settings a new random DBID and the
                    // default password policy before they are serialized.
                    DataSourceSettings settings = new DataSourceSettings();
                    ApplyDefaultSettings(settings);

                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@Settings", SerializationManager.SaveObjectToString(settings)),
                        CreateParameter("@DataSourceSettingModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                        CreateParameter("@DataSourceSettingModifiedUserName", EnvironnementHelper.GetEnvironementUserName())
                    };

                    ExecuteNonQuery(@"update dbo.DatabaseInfo
set Settings = @Settings
    ,DataSourceSettingModifiedLoggedUserName = @DataSourceSettingModifiedLoggedUserName
    ,DataSourceSettingModifiedUserName = @DataSourceSettingModifiedUserName
    ,ConnectionCacheID = gen_random_uuid()
    ,IntelligentCacheID = gen_random_uuid()", dbConnection, parameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Inserts a gateway with fixed defaults: a 5-minute expiration, a 60-second health check
        /// interval, and not default. Errors are logged only as a warning with the exception
        /// message, and the method returns false.
        /// </summary>
        public bool InsertDaldevelGateway(Guid gatewayId, string serverName, string serverDescription, string apiListener, int rdpPort)
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@ID", gatewayId),
                        CreateParameter("@Name", serverName),
                        CreateParameter("@Description", serverDescription),
                        CreateParameter("@ApiListener", apiListener),
                        CreateParameter("@RdpPort", rdpPort),
                        CreateParameter("@ExpirationMinutes", 5),
                        CreateParameter("@HealthCheckInterval", 60),
                        CreateParameter("@IsDefault", false),
                        CreateParameter("@ForceIpAddress", false),
                        CreateParameter("@TimeSynced", DateTime.UtcNow)
                    };

                    ExecuteNonQuery(@"
INSERT INTO dbo.DaldevelGateway
    (
        ID,
        Name,
        Description,
        ApiListener,
        RdpPort,
        ExpirationMinutes,
        HealthCheckInterval,
        IsDefault,
        ForceIpAddress,
        TimeSynced
    )VALUES(
        @ID,
        @Name,
        @Description,
        @ApiListener,
        @RdpPort,
        @ExpirationMinutes,
        @HealthCheckInterval,
        @IsDefault,
        @ForceIpAddress,
        @TimeSynced
    )
;",
                    dbConnection, parameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogWarning(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// True when the current role is a superuser, or is recorded as datdba (owner) of the
        /// database this connection is using.
        /// </summary>
        public bool IsDbOwner()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    int? isOwner = ExecuteScalar<int?>(@"
SELECT CASE WHEN r.rolsuper OR d.datdba = r.oid THEN 1 ELSE 0 END
FROM pg_catalog.pg_roles r, pg_catalog.pg_database d
WHERE r.rolname = current_user AND d.datname = current_database()", dbConnection);

                    return isOwner == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Looks up a role by exact name in pg_roles. A missing role gives a null scalar, so the
        /// comparison with 1 is false.
        /// </summary>
        public bool LoginExists(string userName)
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    int? exists = ExecuteScalar<int?>("SELECT 1 FROM pg_catalog.pg_roles WHERE rolname = @UserName", dbConnection, new NpgsqlParameter[]
                    {
                        CreateParameter("@UserName", userName)
                    });

                    return exists == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        public void LogOffAllUsers()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    // Only tokens that expire later than now are moved to now. Tokens already
                    // expired keep their original dates.
                    ExecuteNonQuery("UPDATE dbo.LoginHistory SET TokenExpirationDate=@ExpirationDate where TokenExpirationDate > @ExpirationDate", dbConnection, new NpgsqlParameter[]
                    {
                        CreateParameter("@ExpirationDate", DateTime.UtcNow)
                    });
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }
        }

        /// <summary>
        /// Wraps the shared updater in a DatabaseUpdater and returns its task unchanged, so
        /// progress reports and cancellation pass straight through.
        /// </summary>
        public Task RebuildIndexes(IProgress<IndexesRebuildProgress> progress, CancellationToken cancellationToken = default)
        {
            return new DatabaseUpdater(this.SOLROTIAUpdater).RebuildIndexes(progress, cancellationToken);
        }

        public bool SaveAppSettings(IEnumerable<AppSetting> appSettings, EncryptionConfig config)
        {
            // The transaction is declared outside the using block so the catch can roll it back.
            // Disposing the connection rolls back an open transaction, so Rollback only runs
            // while the transaction still has its connection.
            NpgsqlTransaction transaction = null;
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    if (dbConnection is null)
                    {
                        return false;
                    }

                    transaction = dbConnection.BeginTransaction();
                    // All settings are written through this one transaction, so a failure on any
                    // setting leaves none of them saved.
                    this.SaveAppSettingsToDatabase(appSettings, transaction, config);
                    transaction.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                if (transaction?.Connection != null)
                {
                    transaction.Rollback();
                }
            }

            return false;
        }

        /// <summary>
        /// Has no try/catch. A missing connection ID updates zero rows without an error.
        /// </summary>
        public void SaveConnectionData(Guid connectionId, string data)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", connectionId),
                CreateParameter("@Data", data)
            };

            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            {
                ExecuteNonQuery("UPDATE dbo.Connections SET Data = @Data WHERE ID = @ID;", dbConnection, parameters);
            }
        }

        /// <summary>
        /// Stores settings.ToXml(). InitializeDataSourceSettings uses SerializationManager instead.
        /// Like that method, this updates every DatabaseInfo row and regenerates both cache IDs.
        /// </summary>
        public bool SaveDataSourceSettings(DataSourceSettings settings)
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@Settings", settings.ToXml()),
                        CreateParameter("@ModifiedUsername", EnvironnementHelper.GetEnvironementUserName()),
                        CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName())
                    };

                    ExecuteNonQuery(@"UPDATE dbo.DatabaseInfo
                                SET Settings=@Settings
                                    ,DataSourceSettingModifiedLoggedUserName=@ModifiedLoggedUserName
                                    ,DataSourceSettingModifiedUserName=@ModifiedUsername
                                    ,ConnectionCacheID=gen_random_uuid()
                                    ,IntelligentCacheID=gen_random_uuid()", dbConnection, parameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Overwrites Licenses on every DatabaseInfo row with the given text. It returns false only
        /// when the connection or the statement fails.
        /// </summary>
        public bool SaveLicenses(string valueToSave)
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@Licenses", valueToSave)
                    };

                    ExecuteNonQuery("UPDATE dbo.DatabaseInfo SET Licenses = @Licenses;", dbConnection, parameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Writes account, security and profile in that order inside one transaction. The password
        /// is stored only when the account row was newly inserted, so updating an existing user
        /// never changes its password.
        /// </summary>
        public bool SaveUserInfo(UserEntity user, string password)
        {
            NpgsqlTransaction transaction = null;
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    if (dbConnection is null)
                    {
                        return false;
                    }

                    transaction = dbConnection.BeginTransaction();
                    bool created = UpdateOrCreateUserAccount(user, transaction);
                    UpdateOrCreateUserSecurity(user, transaction);
                    UpdateOrCreateUserProfile(user, transaction);

                    if (created)
                    {
                        SaveUserPassword(user, password, transaction);
                    }

                    transaction.Commit();
                    return true;
                }
            }
            catch (Exception x)
            {
                OnLogError(x);
                if (transaction?.Connection != null)
                {
                    transaction.Rollback();
                }
            }

            return false;
        }

        /// <summary>
        /// Has no try/catch. The cache ID is the text of a 32-bit hash of the override data, or
        /// null when the data is null. Both modified-by columns receive the same environment user
        /// name.
        /// </summary>
        public void SaveUserSpecificSettings(Guid userId, ConnectionOverrideInfoEntity connectionOverride)
        {
            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            {
                const string query = "\r\nUPDATE \r\n    dbo.UserAccount \r\nSET\r\n    ConnectionOverrides = @Override,\r\n    ConnectionOverridesCacheID = @ConnectionOverridesHash,\r\n    ModifiedDate = @ModifiedDate, \r\n    ModifiedUserName = @ModifiedUsername, \r\n    ModifiedLoggedUserName = @ModifiedLoggedUserName\r\nWHERE \r\n    ID = @ID;";

                string hashCode = connectionOverride.Data == null ? null : StringUtils.GetHashCode32(connectionOverride.Data).ToString();

                NpgsqlParameter[] parameters = new NpgsqlParameter[]
                {
                    CreateParameter("@ID", userId),
                    CreateParameter("@Override", connectionOverride.Data),
                    CreateParameter("@ConnectionOverridesHash", hashCode),
                    CreateParameter("@ModifiedDate", DateTime.UtcNow),
                    CreateParameter("@ModifiedUsername", EnvironnementHelper.GetEnvironementUserName()),
                    CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName())
                };

                ExecuteNonQuery(query, dbConnection, parameters);
            }
        }

        public bool SetSOLROTIAConsolePassword(ConsolePassword solrotiaConsolePasswordArg, EncryptionConfig config)
        {
            try
            {
                // The order here is serialize, encrypt with PasswordStorageKey, then hex-encode
                // into a text column. GetSOLROTIAConsolePassword reverses these steps, so changing
                // either side breaks reading back stored passwords.
                string serialized = UnsafeAdvancedEncryptionManager.AdvancedEncrypt(solrotiaConsolePasswordArg.SaveObjectToBytes(), config.PasswordStorageKey!).ByteArrayToHexString();

                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    ExecuteNonQuery("UPDATE dbo.DatabaseInfo SET ConsoleInfo=@info", dbConnection, new NpgsqlParameter[]
                    {
                        CreateParameter("@info", serialized)
                    });
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns false and does nothing.
        /// </summary>
        public bool SetSQLCompatibilityLevel(byte newCompatibilityLevel)
        {
            return false;
        }

        /// <summary>
        /// Only the first user template is examined. If it already grants user vault access,
        /// nothing is saved. If GetDataSourceSettings returned null, the dereference throws and the
        /// method logs and returns false. The result of the save is not checked.
        /// </summary>
        public bool SetUserTemplateAllowUserVault()
        {
            try
            {
                DataSourceSettings settings = GetDataSourceSettings();
                SortableBindingList<UserInfoTemplate> templates = settings.UserTemplates;

                if (templates == null || templates.Count == 0)
                {
                    return false;
                }

                UserInfoTemplate template = templates[0];

                if (template.HasUserVaultAccess)
                {
                    return true;
                }

                template.CustomSecurity.HasUserVaultAccess = TriStateBoolean.True;
                this.SaveDataSourceSettings(settings);
                return true;
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Same open test as DatabaseExists, except that the failure is logged.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                using (NpgsqlConnection connection = PostgreSqlClient.CreateConnection(ConnectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the "postgres" maintenance database built in the constructor. This checks server
        /// reachability and credentials apart from whether the target database exists.
        /// </summary>
        public bool TestServerConnection()
        {
            try
            {
                using (NpgsqlConnection connection = PostgreSqlClient.CreateConnection(ServerConnectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Upgrades the schema through SchemaManager using the scripts at the given path and the
        /// shared updater.
        /// </summary>
        public bool Update(string path)
        {
            return new SchemaManager(Logger, SOLROTIAUpdater).Upgrade(path);
        }

        /// <summary>
        /// Returns true without writing anything when the app ID is empty or the Services table is
        /// absent.
        /// </summary>
        public bool UpsertService(Guid appId, ServiceType serviceType, Status status)
        {
            if (appId == Guid.Empty || !SupportsServicesStatus())
            {
                return true;
            }

            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    NpgsqlParameter[] parameters = new NpgsqlParameter[]
                    {
                        CreateParameter("@ID", appId),
                        CreateParameter("@ServiceType", serviceType),
                        CreateParameter("@Status", status),
                        CreateParameter("@Name", Environment.MachineName),
                        CreateParameter("@HealthChecked", DateTime.UtcNow)
                    };

                    // On an ID conflict only ServiceType, Status and HealthChecked are updated.
                    // The machine Name and the NULL Message are set only when the row is first
                    // inserted.
                    ExecuteNonQuery(@"
            INSERT INTO dbo.Services (ID, Name, ServiceType, Status, HealthChecked, Message)
            VALUES (@ID, @Name, @ServiceType, @Status, @HealthChecked, NULL)
            ON CONFLICT (ID) DO UPDATE
            SET ServiceType = EXCLUDED.ServiceType, Status = EXCLUDED.Status, HealthChecked = EXCLUDED.HealthChecked
            "
            , dbConnection, parameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        public bool UserExist(string userUsername)
        {
            try
            {
                NpgsqlParameter[] parameters = new NpgsqlParameter[]
                {
                    CreateParameter("@Name", userUsername)
                };

                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    // The "?" is replaced by "@Name" in PrepareDbCommand. Only users of type 0
                    // match the name.
                    return ExecuteScalar<object>("select 1 from dbo.UserSecurity where dbo.UserSecurity.Name = ? and dbo.UserSecurity.UserType = 0", dbConnection, parameters) != null;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Every parameter value passes through NormalizeParameterValue before binding. This
        /// includes the enum and boolean values passed throughout the class.
        /// </summary>
        protected NpgsqlParameter CreateParameter(string name, object value)
        {
            return new NpgsqlParameter
            {
                ParameterName = name,
                Value = PostgreSqlClient.NormalizeParameterValue(value)
            };
        }

        /// <summary>
        /// Transactional overload: the command is built on the transaction's own connection and
        /// enlisted in the transaction. It returns the affected row count, which
        /// SaveAppSettingsToDatabase uses to decide between update and insert.
        /// </summary>
        protected int ExecuteNonQuery(string sql, NpgsqlTransaction transaction, NpgsqlParameter[] parameters = null)
        {
            using (NpgsqlCommand dbCommand = CreateDbCommand(sql, transaction.Connection!, parameters))
            {
                dbCommand.Transaction = transaction;
                return dbCommand.ExecuteNonQuery();
            }
        }

        protected int ExecuteNonQuery(string sql, NpgsqlConnection dbConnection, NpgsqlParameter[] parameters = null)
        {
            using (NpgsqlCommand dbCommand = CreateDbCommand(sql, dbConnection, parameters))
            {
                return dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the command and converts the first column of the first row through ConvertScalar.
        /// No rows and SQL NULL both give default(T).
        /// </summary>
        protected T ExecuteScalar<T>(string sql, NpgsqlConnection dbConnection, NpgsqlParameter[] parameters = null)
        {
            using (NpgsqlCommand dbCommand = CreateDbCommand(sql, dbConnection, parameters))
            {
                return ConvertScalar<T>(dbCommand.ExecuteScalar());
            }
        }

        protected T ExecuteScalar<T>(string sql, NpgsqlTransaction transaction, NpgsqlParameter[] parameters = null)
        {
            using (NpgsqlCommand dbCommand = CreateDbCommand(sql, transaction.Connection!, parameters))
            {
                dbCommand.Transaction = transaction;
                return ConvertScalar<T>(dbCommand.ExecuteScalar());
            }
        }

        /// <summary>
        /// Returns a new open connection that the caller must dispose. Each call opens a separate
        /// connection, so calls do not share a session or a transaction.
        /// </summary>
        protected NpgsqlConnection GetOpenedConnection()
        {
            NpgsqlConnection connection = PostgreSqlClient.CreateConnection(this.ConnectionString);

            connection.Open();
            return connection;
        }

        protected NpgsqlConnection GetOpenedServerConnection()
        {
            NpgsqlConnection connection = PostgreSqlClient.CreateConnection(this.ServerConnectionString);

            connection.Open();
            return connection;
        }

        /// <summary>
        /// The logging helpers do nothing when no logger was supplied.
        /// </summary>
        protected void OnLogError(Exception exception)
        {
            this.Logger?.LogError(exception);
        }

        protected void OnLogInfo(string message)
        {
            this.Logger?.LogInfo(message);
        }

        protected void OnLogWarning(string message)
        {
            this.Logger?.LogWarning(message);
        }

        /// <summary>
        /// Null or DBNull gives default(T): null for int? and 0 for int. A value already of type T
        /// is returned as is. Otherwise it is converted to T's underlying type with the invariant
        /// culture. For example, a long 1 requested as int? becomes the int 1.
        /// </summary>
        private static T ConvertScalar<T>(object executeScalar)
        {
            if (executeScalar == null || executeScalar == DBNull.Value)
            {
                return default;
            }

            if (executeScalar is T scalarValue)
            {
                return scalarValue;
            }

            if (typeof(T) == typeof(object))
            {
                return (T)executeScalar;
            }

            Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(executeScalar, targetType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Joins first and last names with one space. "Ann"+"Lee" gives "Ann Lee", ""+"Lee" gives
        /// "Lee", and "Ann"+null gives "Ann". When the first name is empty, the last name is
        /// returned as is.
        /// </summary>
        private static string GetFullName(UserEntity user)
        {
            string fullName = user.UserProfile.FirstName;

            if (string.IsNullOrEmpty(fullName))
            {
                fullName = user.UserProfile.LastName;
            }
            else if (!string.IsNullOrEmpty(user.UserProfile.LastName))
            {
                fullName += " " + user.UserProfile.LastName;
            }

            return fullName;
        }

        /// <summary>
        /// Adds parameters in array order. PrepareDbCommand relies on this order when it fills "?"
        /// placeholders.
        /// </summary>
        private void AddParameters(NpgsqlCommand dbCommand, NpgsqlParameter[] dbParameters)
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

        private void ApplyDefaultSettings(DataSourceSettings dataSourceSettings)
        {
            // DBID is a new GUID in upper-case text, so each initialization produces a different
            // database ID.
            dataSourceSettings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();

            CreateDatabaseSettings createDatabaseSettings = new CreateDatabaseSettings();

            if (!createDatabaseSettings.AllowSubConnection)
            {
                dataSourceSettings.AllowSubConnection = DefaultBoolean.False;
            }

            dataSourceSettings.AllowVirtualGroups = createDatabaseSettings.AllowVirtualGroups;
            dataSourceSettings.AllowLocalPasswordTemplates = createDatabaseSettings.AllowLocalPasswordTemplates;
            dataSourceSettings.AllowLocalTemplates = createDatabaseSettings.AllowLocalTemplates;
            dataSourceSettings.IsLockedDownByDefault = createDatabaseSettings.IsLockedDownByDefault;
            // Default password policy: at least 8 characters, with at least one lowercase letter,
            // one uppercase letter, one digit and one symbol.
            dataSourceSettings.CustomUserPasswordTemplateUsage = PasswordComplexityTemplateUsage.Default;
            dataSourceSettings.CustomUserPasswordMinimumLength = 8;
            dataSourceSettings.CustomUserPasswordMinimumLowercase = 1;
            dataSourceSettings.CustomUserPasswordMinimumUppercase = 1;
            dataSourceSettings.CustomUserPasswordMinimumNumeric = 1;
            dataSourceSettings.CustomUserPasswordMinimumSymbols = 1;

            if (createDatabaseSettings.EnablePwnedCheckByDefault)
            {
                dataSourceSettings.PasswordPwnedUsage = PasswordPwnedUsage.Enabled;
            }
        }

        /// <summary>
        /// Copies only the name and value of each SqlParameter into an Npgsql parameter. Null or
        /// empty input gives an empty array.
        /// </summary>
        private NpgsqlParameter[] ConvertParameters(SqlParameter[] parameters)
        {
            if (ArrayUtils.IsNullOrEmpty(parameters))
            {
                return Array.Empty<NpgsqlParameter>();
            }

            return parameters
                .Select(parameter => CreateParameter(parameter.ParameterName, parameter.Value))
                .ToArray();
        }

        /// <summary>
        /// A null table is treated as having no rows, which gives an empty array.
        /// </summary>
        private LogMessage[] ConvertToLogMessage(DataTable table, bool toLocalTime)
        {
            return (table?.Rows ?? new DataTable().Rows)
                .OfType<DataRow>()
                .Select(row => LogMessage.FromDataRow(row, toLocalTime))
                .ToArray();
        }

        /// <summary>
        /// Returns null for a null connection. The callers in this class always pass an opened
        /// connection.
        /// </summary>
        private NpgsqlCommand CreateDbCommand(string sql, NpgsqlConnection dbConnection)
        {
            if (dbConnection == null)
            {
                return null;
            }

            NpgsqlCommand dbCommand = dbConnection.CreateCommand();
            dbCommand.CommandText = sql;

            return dbCommand;
        }

        /// <summary>
        /// Parameters must be attached before PrepareDbCommand runs, because it walks
        /// dbCommand.Parameters to rewrite "?" placeholders.
        /// </summary>
        private NpgsqlCommand CreateDbCommand(string sql, NpgsqlConnection dbConnection, NpgsqlParameter[] parameters)
        {
            NpgsqlCommand dbCommand = this.CreateDbCommand(sql, dbConnection);
            this.AddParameters(dbCommand, parameters);
            this.PrepareDbCommand(dbCommand);

            return dbCommand;
        }

        /// <summary>
        /// Opens and disposes its own connection per call and returns the first table filled by the
        /// adapter. A query that returns no rows still gives a table with zero rows.
        /// </summary>
        private DataTable GetDataTable(string sql, NpgsqlParameter[] parameters = null)
        {
            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            using (NpgsqlDataAdapter dbDataAdapter = new NpgsqlDataAdapter(CreateDbCommand(sql, dbConnection, parameters)))
            {
                DataSet dataSet = new DataSet();
                dbDataAdapter.Fill(dataSet);
                return dataSet.Tables[0];
            }
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any quote inside it. For example, my"db
        /// becomes "my""db", a valid quoted identifier.
        /// </summary>
        private string GetSafeDatabaseName()
        {
            return "\"" + this.databaseName.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The twelve parameters must stay in the same order as the twelve columns, because each
        /// "?" takes the next parameter's name.
        /// </summary>
        private void InsertUserAccount(UserEntity user, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", user.UserAccount.ID),
                CreateParameter("@FullName", GetFullName(user)),
                CreateParameter("@IsTemplate", user.UserAccount.IsTemplate),
                CreateParameter("@Email", user.UserAccount.Email),
                CreateParameter("@Data", user.GetMetaData().ToXml()),
                CreateParameter("@CreationDate", DateTime.UtcNow),
                CreateParameter("@CreatedByUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@CreatedByLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ModifiedDate", DateTime.UtcNow),
                CreateParameter("@ModifiedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@UserMustChangePasswordAtNextLogon", user.UserAccount.UserMustChangePasswordAtNextLogon)
            };

            ExecuteNonQuery("INSERT INTO dbo.UserAccount (ID, FullName, IsTemplate, Email, Data, CreationDate, CreatedByUserName, CreatedByLoggedUserName, ModifiedDate, ModifiedUserName, ModifiedLoggedUserName, UserMustChangePasswordAtNextLogon) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);", transaction, parameters);
        }

        /// <summary>
        /// Nineteen parameters match the nineteen "?" in column order. The Name column is filled
        /// from UserSecurity, not from the profile.
        /// </summary>
        private void InsertUserProfile(UserEntity user, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", user.UserProfile.ID),
                CreateParameter("@UserID", user.UserProfile.UserID),
                CreateParameter("@Name", user.UserSecurity.Name),
                CreateParameter("@FirstName", user.UserProfile.FirstName),
                CreateParameter("@LastName", user.UserProfile.LastName),
                CreateParameter("@CompanyName", user.UserProfile.CompanyName),
                CreateParameter("@Phone", user.UserProfile.Phone),
                CreateParameter("@Fax", user.UserProfile.Fax),
                CreateParameter("@State", user.UserProfile.State),
                CreateParameter("@Address", user.UserProfile.Address),
                CreateParameter("@CountryCode", user.UserProfile.CountryCode),
                CreateParameter("@CountryName", user.UserProfile.CountryName),
                CreateParameter("@GravatarEmail", user.UserProfile.GravatarEmail),
                CreateParameter("@CreationDate", DateTime.UtcNow),
                CreateParameter("@Culture", user.UserProfile.Culture),
                CreateParameter("@Workphone", user.UserProfile.Workphone),
                CreateParameter("@CellPhone", user.UserProfile.CellPhone),
                CreateParameter("@JobTitle", user.UserProfile.JobTitle),
                CreateParameter("@Department", user.UserProfile.Department)
            };

            ExecuteNonQuery("INSERT INTO dbo.UserProfile (ID, UserID, Name, FirstName, LastName, CompanyName, Phone, Fax, State, Address, CountryCode, CountryName, GravatarEmail, CreationDate, Culture, Workphone, CellPhone, JobTitle, Department) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);", transaction, parameters);
        }

        /// <summary>
        /// The row ID is the account's ID, while UserSecurityExists looks up UserSecurity.ID. The
        /// two must be equal for a later save to update this row rather than insert another.
        /// </summary>
        private void InsertUserSecurity(UserEntity user, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", user.UserAccount.ID),
                CreateParameter("@Name", user.UserSecurity.Name),
                CreateParameter("@UserType", user.UserSecurity.UserType),
                CreateParameter("@IsAdministrator", user.UserSecurity.IsAdministrator),
                CreateParameter("@IsEnabled", Convert.ToInt32(user.UserSecurity.IsEnabled)),
                CreateParameter("@CanAdd", user.UserSecurity.CanAdd),
                CreateParameter("@CanDelete", user.UserSecurity.CanDelete),
                CreateParameter("@CanEdit", user.UserSecurity.CanEdit),
                CreateParameter("@CustomSecurity", user.UserSecurity.GetProtectCustomSecurity()),
                CreateParameter("@CreationDate", DateTime.UtcNow),
                CreateParameter("@CreatedByUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@CreatedByLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ModifiedDate", DateTime.UtcNow),
                CreateParameter("@ModifiedUsername", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@AuthenticationType", user.UserSecurity.ServerUserType),
                CreateParameter("@HasAccessRDM", user.UserSecurity.HasAccessRDM),
                CreateParameter("@HasAccessWeb", user.UserSecurity.HasAccessWeb),
                CreateParameter("@HasAccessWebLogin", user.UserSecurity.HasAccessWebLogin),
                CreateParameter("@HasAccessLauncher", user.UserSecurity.HasAccessLauncher),
                CreateParameter("@UPN", user.UserSecurity.UPN ?? string.Empty),
                CreateParameter("@LoginEmail", user.UserSecurity.LoginEmail.IsNullOrEmptyTrim() ? null : user.UserSecurity.LoginEmail),
                CreateParameter("@Repositories", user.UserSecurity.Repositories)
            };

            ExecuteNonQuery("INSERT INTO dbo.UserSecurity (ID, Name, UserType, IsAdministrator, IsEnabled, CanAdd, CanDelete, CanEdit, CustomSecurity, CreationDate, CreatedByUserName, CreatedByLoggedUserName, ModifiedDate, ModifiedUserName, ModifiedLoggedUserName, AuthenticationType, HasAccessRDM, HasAccessWeb, HasAccessWebLogin, HasAccessLauncher, UPN, LoginEmail, Repositories) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);", transaction, parameters);
        }

        private void PrepareDbCommand(NpgsqlCommand dbCommand)
        {
            string sql = dbCommand.CommandText;

            foreach (NpgsqlParameter parameter in dbCommand.Parameters)
            {
                sql = sql.ReplaceFirst("?", parameter.ParameterName);
            }

            dbCommand.CommandText = sql;
        }

        /// <summary>
        /// When at least one setting is given, an extra unencrypted AppSettingVersionId with a new
        /// GUID is written as well. An empty input writes nothing, not even the version ID.
        /// </summary>
        private void SaveAppSettingsToDatabase(IEnumerable<AppSetting> appSetting, NpgsqlTransaction transaction, EncryptionConfig config)
        {
            var settings = appSetting.ToList();
            if (settings.Any())
            {
                settings.Add(new AppSetting() { Name = "AppSettingVersionId", Value = Guid.NewGuid().ToString() });
            }

            settings.ForEach(appsetting =>
            {
                if (appsetting.Encrypt)
                {
                    // A null value marked for encryption is stored as an empty string. Other
                    // values are encrypted with TokenStorageKey before binding.
                    string encryptedValue = appsetting.Value != null ? UnsafeAdvancedEncryptionManager.AdvancedEncrypt(appsetting.Value.ToString(), config.TokenStorageKey!) : string.Empty;
                    appsetting.Value = encryptedValue;
                }

                var upsertDate = DateTime.UtcNow;
                // Tries UPDATE by Name first. Zero affected rows means the setting is new, so it
                // is inserted with the same timestamp used for both creation and modification.
                if (ExecuteNonQuery(@"
update dbo.AppSettings
set Value = @Value,
Encrypt = @Encrypt,
ModifiedDate = @ModifiedDate,
ModifiedUserName = @ModifiedUserName,
ModifiedLoggedUserName = @ModifiedLoggedUserName
where Name = @Name", transaction, new[]
                {
                    CreateParameter("@Name", appsetting.Name),
                    CreateParameter("@Value", appsetting.Value),
                    CreateParameter("@Encrypt", appsetting.Encrypt),
                    CreateParameter("@ModifiedDate", upsertDate),
                    CreateParameter("@ModifiedUserName", EnvironnementHelper.GetEnvironementUserName()),
                    CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName())
                }) == 0)
                {
                    ExecuteNonQuery(@"
insert into
dbo.AppSettings
(Name, Value, Encrypt, CreationDate,
CreatedByUserName, CreatedByLoggedUserName,
ModifiedDate, ModifiedUserName, ModifiedLoggedUserName)
values(@Name, @Value, @Encrypt, @CreationDate, @CreatedByUserName, @CreatedByLoggedUserName, @ModifiedDate, @ModifiedUserName, @ModifiedLoggedUserName)", transaction, new[]
                    {
                        CreateParameter("@Name", appsetting.Name),
                        CreateParameter("@Value", appsetting.Value),
                        CreateParameter("@Encrypt", appsetting.Encrypt),
                        CreateParameter("@CreationDate", upsertDate),
                        CreateParameter("@CreatedByUserName", EnvironnementHelper.GetEnvironementUserName()),
                        CreateParameter("@CreatedByLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                        CreateParameter("@ModifiedDate", upsertDate),
                        CreateParameter("@ModifiedUserName", EnvironnementHelper.GetEnvironementUserName()),
                        CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName())
                    });
                }
            });
        }

        /// <summary>
        /// Stores the hashed password and marks it SimpleHash. The parameters are in "?" order:
        /// Password, PasswordFormat, then ID for the WHERE clause.
        /// </summary>
        private void SaveUserPassword(UserEntity user, string password, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@Password", UnsafeAdvancedEncryptionManager.HashPassword(password)),
                CreateParameter("@PasswordFormat", UserEntityPasswordFormat.SimpleHash),
                CreateParameter("@ID", user.UserAccount.ID)
            };

            ExecuteNonQuery("update UserAccount set Password = ?, PasswordFormat = ? where ID = ?", transaction, parameters);
        }

        /// <summary>
        /// Checks information_schema for a base table named "services" in schema "dbo". The
        /// lowercase name matches how PostgreSQL folds unquoted identifiers. Errors are logged and
        /// treated as "not supported".
        /// </summary>
        private bool SupportsServicesStatus()
        {
            try
            {
                using (NpgsqlConnection dbConnection = GetOpenedConnection())
                {
                    return ExecuteScalar<int>(@"
            SELECT CASE WHEN EXISTS (SELECT 1 FROM information_schema.tables
                                     WHERE table_schema = 'dbo' AND table_name = 'services' AND table_type = 'BASE TABLE')
                        THEN 1 ELSE 0 END", dbConnection) == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns true only when a new account row was inserted. SaveUserInfo uses this to decide
        /// whether to set the password.
        /// </summary>
        private bool UpdateOrCreateUserAccount(UserEntity user, NpgsqlTransaction transaction)
        {
            if (UserAccountExists(user))
            {
                UpdateUserAccount(user, transaction);
                return false;
            }

            InsertUserAccount(user, transaction);
            return true;
        }

        private void UpdateOrCreateUserProfile(UserEntity user, NpgsqlTransaction transaction)
        {
            if (UserProfileExists(user))
            {
                UpdateUserProfile(user, transaction);
            }
            else
            {
                InsertUserProfile(user, transaction);
            }
        }

        private void UpdateOrCreateUserSecurity(UserEntity user, NpgsqlTransaction transaction)
        {
            if (UserSecurityExists(user))
            {
                UpdateUserSecurity(user, transaction);
            }
            else
            {
                InsertUserSecurity(user, transaction);
            }
        }

        /// <summary>
        /// Parameter order follows the SET list, with ID last for the WHERE clause.
        /// </summary>
        private void UpdateUserAccount(UserEntity user, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@FullName", GetFullName(user)),
                CreateParameter("@IsTemplate", user.UserAccount.IsTemplate),
                CreateParameter("@Email", user.UserAccount.Email),
                CreateParameter("@Data", user.GetMetaData().ToXml()),
                CreateParameter("@ModifiedDate", DateTime.UtcNow),
                CreateParameter("@ModifiedUsername", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ID", user.UserAccount.ID)
            };

            ExecuteNonQuery(@"update dbo.UserAccount
set
    FullName = ?, IsTemplate = ?, Email = ?, Data = ?, ModifiedDate = ?, ModifiedUserName = ?, ModifiedLoggedUserName = ?
where ID = ?", transaction, parameters);
        }

        private void UpdateUserProfile(UserEntity user, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@FirstName", user.UserProfile.FirstName),
                CreateParameter("@LastName", user.UserProfile.LastName),
                CreateParameter("@CompanyName", user.UserProfile.CompanyName),
                CreateParameter("@Phone", user.UserProfile.Phone),
                CreateParameter("@Fax", user.UserProfile.Fax),
                CreateParameter("@State", user.UserProfile.State),
                CreateParameter("@Address", user.UserProfile.Address),
                CreateParameter("@CountryCode", user.UserProfile.CountryCode),
                CreateParameter("@CountryName", user.UserProfile.CountryName),
                CreateParameter("@GravatarEmail", user.UserProfile.GravatarEmail),
                CreateParameter("@Culture", user.UserProfile.Culture),
                CreateParameter("@Workphone", user.UserProfile.Workphone),
                CreateParameter("@CellPhone", user.UserProfile.CellPhone),
                CreateParameter("@JobTitle", user.UserProfile.JobTitle),
                CreateParameter("@Department", user.UserProfile.Department),
                CreateParameter("@ID", user.UserProfile.ID)
            };

            ExecuteNonQuery("update dbo.UserProfile set FirstName = ?, LastName = ?, CompanyName = ?, Phone = ?, Fax = ?, State = ?, Address = ?, CountryCode = ?, CountryName = ?, GravatarEmail = ?, Culture = ?, Workphone = ?, CellPhone = ?, JobTitle = ?, Department = ? where ID = ?;", transaction, parameters);
        }

        /// <summary>
        /// Nineteen parameters fill the "?" in SET order, with the account ID last for the WHERE
        /// clause. IsEnabled and LoginEmail are converted the same way as in InsertUserSecurity.
        /// </summary>
        private void UpdateUserSecurity(UserEntity user, NpgsqlTransaction transaction)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@IsAdministrator", user.UserSecurity.IsAdministrator),
                CreateParameter("@CanAdd", user.UserSecurity.CanAdd),
                CreateParameter("@CanDelete", user.UserSecurity.CanDelete),
                CreateParameter("@CanEdit", user.UserSecurity.CanEdit),
                CreateParameter("@IsEnabled", Convert.ToInt32(user.UserSecurity.IsEnabled)),
                CreateParameter("@CustomSecurity", user.UserSecurity.GetProtectCustomSecurity()),
                CreateParameter("@ModifiedDate", DateTime.UtcNow),
                CreateParameter("@ModifiedUsername", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                CreateParameter("@HasAccessRDM", user.UserSecurity.HasAccessRDM),
                CreateParameter("@HasAccessWeb", user.UserSecurity.HasAccessWeb),
                CreateParameter("@HasAccessWebLogin", user.UserSecurity.HasAccessWebLogin),
                CreateParameter("@HasAccessLauncher", user.UserSecurity.HasAccessLauncher),
                CreateParameter("@UPN", user.UserSecurity.UPN ?? string.Empty),
                CreateParameter("@Name", user.UserSecurity.Name),
                CreateParameter("@AuthenticationType", user.UserSecurity.ServerUserType),
                CreateParameter("@LoginEmail", user.UserSecurity.LoginEmail.IsNullOrEmptyTrim() ? null : user.UserSecurity.LoginEmail),
                CreateParameter("@Repositories", user.UserSecurity.Repositories),
                CreateParameter("@ID", user.UserAccount.ID)
            };

            ExecuteNonQuery("update dbo.UserSecurity set IsAdministrator = ?, CanAdd = ?, CanDelete = ?, CanEdit = ?, IsEnabled = ?, CustomSecurity = ?, ModifiedDate = ?, ModifiedUserName = ?, ModifiedLoggedUserName = ?, HasAccessRDM = ?, HasAccessWeb = ?, HasAccessWebLogin = ?, HasAccessLauncher = ?, UPN = ?, Name = ?, AuthenticationType = ?, LoginEmail = ?, Repositories = ? where ID = ?;", transaction, parameters);
        }

        /// <summary>
        /// Runs on a separate connection outside the caller's transaction, so it sees only
        /// committed rows. A non-null scalar means a row exists.
        /// </summary>
        private bool UserAccountExists(UserEntity user)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", user.UserAccount.ID)
            };

            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            {
                return ExecuteScalar<object>("select 1 from dbo.UserAccount where ID = ?", dbConnection, parameters) != null;
            }
        }

        /// <summary>
        /// Checks by profile ID on its own connection, in the same way as UserAccountExists.
        /// </summary>
        private bool UserProfileExists(UserEntity user)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", user.UserProfile.ID)
            };

            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            {
                return ExecuteScalar<object>("select 1 from dbo.UserProfile where ID = ?", dbConnection, parameters) != null;
            }
        }

        /// <summary>
        /// Checks by UserSecurity.ID on its own connection. InsertUserSecurity writes rows keyed by
        /// the account ID.
        /// </summary>
        private bool UserSecurityExists(UserEntity user)
        {
            NpgsqlParameter[] parameters = new NpgsqlParameter[]
            {
                CreateParameter("@ID", user.UserSecurity.ID)
            };

            using (NpgsqlConnection dbConnection = GetOpenedConnection())
            {
                return ExecuteScalar<object>("select 1 from dbo.UserSecurity where ID = ?", dbConnection, parameters) != null;
            }
        }
    }
}
