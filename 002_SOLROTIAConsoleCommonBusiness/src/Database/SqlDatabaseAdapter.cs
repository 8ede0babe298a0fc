/*
 * Implements IDatabaseAdapter for SQL Server through Microsoft.Data.SqlClient: it builds and masks
 * connection strings, creates, probes and drops the database, and reads and writes settings, logs,
 * licences, services, gateways and user records. Public methods open a new connection per call
 * with GetOpenedSqlConnection or GetOpenedServerSqlConnection, run their statements and dispose
 * it. Many of them catch exceptions, pass them to the optional ILogger and return false, zero,
 * null or an empty collection; others let exceptions reach the caller. Commands go through
 * CreateDbCommand, where PrepareDbCommand replaces '?' placeholders with parameter names in array
 * order, so each parameter array must follow placeholder order. Multi-statement writes such as
 * SaveUserInfo and SaveAppSettings share one SqlTransaction through the transaction overloads of
 * the execute helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.Utils;
using Microsoft.Data.Sql;
using Microsoft.Data.SqlClient;
using SOLROTIA.Console.Common.Business.Database.Connection.Model;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Models;
using SOLROTIA.Console.Common.Business.Database.User;

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// Keeps the database connection string and a catalog-less server connection string derived
    /// from it. No connection stays open between calls: each query opens a fresh one from one of
    /// the two strings, and the only mutable state is the cached containment flag and the lazily
    /// built updater.
    /// </summary>
    public class SqlDatabaseAdapter : IDatabaseAdapter
    {
        /// <summary>
        /// Initial Catalog read from the constructor's connection string; CreateDatabase,
        /// DeleteDatabase and GetSafeDatabaseName use it while connected to the server without a
        /// catalog.
        /// </summary>
        private readonly string databaseName;
        /// <summary>
        /// Null until Contained is first read, then holds the result of IsDatabaseContained. A
        /// false produced by a failed query is stored the same way as a real false.
        /// </summary>
        private bool? contained;
        /// <summary>
        /// Backing field for SOLROTIAUpdater, created on first use with this adapter passed in and
        /// reused afterwards.
        /// </summary>
        private SOLROTIADatabaseUpdater solrotiaUpdater;

        /// <summary>
        /// Splits one connection string into two views: ConnectionString targets the database
        /// itself, while ServerConnectionString carries the same settings with the catalog and
        /// failover partner emptied. The database name and integrated security flag are read from
        /// the builder before those keywords are cleared, so they still reflect the caller's
        /// string.
        /// </summary>
        public SqlDatabaseAdapter(string connectionString, ILogger logger)
        {
            Logger = logger;
            ConnectionString = connectionString;
            var sqlBuilder = new SqlConnectionStringBuilder(connectionString);

            databaseName = sqlBuilder.InitialCatalog;
            UseIntegratedSecurity = sqlBuilder.IntegratedSecurity;

            // With the catalog emptied, connections from ServerConnectionString land on the
            // login's default database. This lets CreateDatabase, GetDatabases and
            // TestServerConnection work even when the named database does not exist yet.
            sqlBuilder.InitialCatalog = string.Empty;
            sqlBuilder.FailoverPartner = string.Empty;
            ServerConnectionString = sqlBuilder.ToString();
        }

        public string ConnectionString { get; }

        /// <summary>
        /// Read by LoginExists to decide between database principals and server logins. The query
        /// runs on the first read; later reads return the stored value, even if the database's
        /// containment changes afterwards.
        /// </summary>
        public bool Contained
        {
            get
            {
                if (!contained.HasValue)
                {
                    var iContained = IsDatabaseContained();
                    contained = iContained;
                    return iContained;
                }

                return contained.Value;
            }
        }

        /// <summary>
        /// Lazily created on first access; GetSchema, InitializeDatabaseSchema and RebuildIndexes
        /// all reach the database updater through this single instance.
        /// </summary>
        public SOLROTIADatabaseUpdater SOLROTIAUpdater => solrotiaUpdater ?? (solrotiaUpdater = new SOLROTIADatabaseUpdater(Logger, this));

        public DatabaseEngine Engine => DatabaseEngine.SqlServer;

        public string ServerConnectionString { get; }

        public bool UseIntegratedSecurity { get; }

        private ILogger Logger { get; }

        /// <summary>
        /// Builds a SQL Server connection string from the parameters. Under integrated security the
        /// user ID and password are left empty, null text fields become empty strings, and Encrypt
        /// takes SqlServerEncryption when it is set, otherwise a cast of EncryptedConnection.
        /// CustomSqlProperties are applied after all of this, so a custom entry for a keyword set
        /// above overrides it.
        /// </summary>
        public static string GetConnectionString(ConnectionStringParameters parameters)
        {
            var sqlConnectionStringBuilder = new SqlConnectionStringBuilder
            {
                UserID = parameters.IntegratedSecurity ? string.Empty : parameters.UserId ?? string.Empty,
                Password = parameters.IntegratedSecurity ? string.Empty : parameters.Password ?? string.Empty,
                DataSource = parameters.Host ?? string.Empty,
                InitialCatalog = parameters.Database ?? string.Empty,
                IntegratedSecurity = parameters.IntegratedSecurity,
                FailoverPartner = parameters.FailoverPartner ?? string.Empty,
                MaxPoolSize = parameters.MaxPoolSize,
                MinPoolSize = parameters.MinPoolSize,
                ConnectRetryCount = parameters.RetryCount,
                ConnectRetryInterval = parameters.RetryInterval,
                ConnectTimeout = parameters.Timeout,
                TrustServerCertificate = parameters.TrustServerCertificate,
                Encrypt = parameters.SqlServerEncryption ?? (SqlConnectionEncryptOption)parameters.EncryptedConnection
            };

            if (parameters.CustomSqlProperties.IsEmpty())
            {
                return sqlConnectionStringBuilder.ToString();
            }

            // Each custom entry is read as key=value by splitting on '=' and using only the first
            // two pieces. 'Application Name=Console' sets that keyword to 'Console', while
            // 'Key=a=b' stores just 'a', because the text after the second '=' is dropped. The
            // split is done twice per entry, once for the key and once for the value.
            foreach (var property in parameters.CustomSqlProperties)
            {
                sqlConnectionStringBuilder[property.Split('=', StringSplitOptions.None)[0]] = property.Split('=', StringSplitOptions.None)[1];
            }

            return sqlConnectionStringBuilder.ToString();
        }

        /// <summary>
        /// Asks SqlDataSourceEnumerator for the SQL Server instances it can find and turns each
        /// row's ServerName and InstanceName into a ServerInstance. String interpolation renders a
        /// DBNull column as an empty string, so a row without an instance name gives an empty
        /// instance.
        /// </summary>
        public static IEnumerable<ServerInstance> GetServerInstances()
        {
            return SqlDataSourceEnumerator.Instance.GetDataSources().Select().Select(s => new ServerInstance($"{s["ServerName"]}", $"{s["InstanceName"]}"));
        }

        /// <summary>
        /// Masks the password inside a connection string and picks the builder by flavour:
        /// PostgreSQL first, then SQLite, and SQL Server for everything else. PostgreSQL and SQL
        /// Server passwords become '*****', while for SQLite the Password key is removed
        /// altogether. The result is re-emitted by the builder, so keyword spelling and order can
        /// differ from the input.
        /// </summary>
        public static string ObfuscateConnectionString(string connectionString)
        {
            if (PostgreSqlClient.IsPostgreSqlConnectionString(connectionString))
            {
                var builder = new Npgsql.NpgsqlConnectionStringBuilder(connectionString);
                // Blank or whitespace passwords are kept as they are, so '*****' only appears
                // where some password text was present.
                builder.Password = string.IsNullOrWhiteSpace(builder.Password) ? builder.Password : "*****";
                return builder.ConnectionString;
            }
            if (SqliteClient.IsSqliteConnectionString(connectionString))
            {
                var builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder(connectionString);
                builder.Remove("Password");
                return builder.ConnectionString;
            }
            var sqlBuilder = new SqlConnectionStringBuilder(connectionString);
            sqlBuilder.Password = string.IsNullOrWhiteSpace(sqlBuilder.Password) ? sqlBuilder.Password : "*****";
            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Writes one LogMessage row with category and message type sent as Int parameters. Any
        /// failure, including an unreachable database, is only handed to OnLogError, so callers
        /// never get an exception from this method.
        /// </summary>
        public void AddLogMessage(string title, string message, LogMessageCategory logMessageCategory, LogMessageType logMessageType)
        {
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var sqlParameters = new[]
                    {
                        new SqlParameter {ParameterName = "@Message", SqlDbType = SqlDbType.NVarChar, Value = message},
                        new SqlParameter {ParameterName = "@Title", SqlDbType = SqlDbType.NVarChar, Value = title},
                        new SqlParameter {ParameterName = "@Category", SqlDbType = SqlDbType.Int, Value = logMessageCategory},
                        new SqlParameter {ParameterName = "@MessageType", SqlDbType = SqlDbType.Int, Value = logMessageType},
                    };
                    ExecuteNonQuery("INSERT INTO LogMessage (Message, Title, Category, MessageType) VALUES (@Message, @Title, @Category, @MessageType)", sqlConnection, sqlParameters);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }
        }

        /// <summary>
        /// Both checks must pass: the server-level ALTER ANY LOGIN permission and db_owner
        /// membership in the current database. If fn_my_permissions yields no row, ExecuteScalar
        /// returns null, which counts as 0 and gives false. A NULL from IS_ROLEMEMBER is handled
        /// the same way, and an error is logged and also gives false.
        /// </summary>
        public bool CanAlterLoginUsers()
        {
            var query = @"SELECT 1 FROM fn_my_permissions(null, 'SERVER') WHERE permission_name = 'ALTER ANY LOGIN'";
            var query2 = @"SELECT IS_ROLEMEMBER ('db_owner')";
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var alterLoginValue = ExecuteScalar<int?>(query, sqlConnection);
                    var dbOwnerValue = ExecuteScalar<int?>(query2, sqlConnection);
                    return (alterLoginValue ?? 0) == 1 && (dbOwnerValue ?? 0) == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Success only means the connection string opened. Open throws on any failure, and the
        /// catch turns that into false without logging anything.
        /// </summary>
        public bool ConfigurationIsValid()
        {
            try
            {
                var connection = GetOpenedSqlConnection();

                return connection != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs through ServerConnectionString, which has no catalog, so the target database does
        /// not have to exist yet. The statement itself lives in SqlClientUtils; any failure is
        /// logged and reported as false.
        /// </summary>
        public bool CreateDatabase()
        {
            try
            {
                SqlClientUtils.CreateDatabase(databaseName, ServerConnectionString);
                return true;
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Infers existence from whether ConnectionString opens. Bad credentials or an unreachable
        /// server also give false, so false cannot tell those cases apart from a missing database,
        /// and nothing is logged.
        /// </summary>
        public bool DatabaseExists()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(ConnectionString))
                {
                    sqlConnection.Open();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Ends the open sessions first through the database's own connection string, then drops
        /// the database from the catalog-less server connection. SQL Server refuses to drop a
        /// database that is in use, and a session opened inside that database would itself count as
        /// a use.
        /// </summary>
        public bool DeleteDatabase()
        {
            try
            {
                SqlClientUtils.KillDatabaseConnections(databaseName, ConnectionString);
                SqlClientUtils.DropDatabase(databaseName, ServerConnectionString);
                return true;
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Without a dbo.Services table there is nothing to delete, so true is returned without a
        /// query. SupportsServicesStatus also answers false when its own check fails, which leads
        /// to the same true here.
        /// </summary>
        public bool DeleteServiceById(Guid serviceId)
        {
            if (!SupportsServicesStatus())
            {
                return true;
            }

            const string sql = "DELETE FROM dbo.Services Where ID = @ID";
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var sqlParameters = new[] { new SqlParameter { ParameterName = "@ID", Value = serviceId } };
                    ExecuteNonQuery(sql, sqlConnection, sqlParameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Uses the same table guard as DeleteServiceById and removes every service row of the
        /// given type; the enum value is passed straight in as the parameter value.
        /// </summary>
        public bool DeleteServicesByType(ServiceType serviceType)
        {
            if (!SupportsServicesStatus())
            {
                return true;
            }

            const string sql = "DELETE FROM dbo.Services Where ServiceType = @ServiceType";
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var sqlParameters = new[] { new SqlParameter { ParameterName = "@ServiceType", Value = serviceType } };
                    ExecuteNonQuery(sql, sqlConnection, sqlParameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Affects only UserSecurity rows that have non-empty CustomSecurity text and
        /// HasUserVaultAccess = 0; all other rows are left untouched. Returns false after logging
        /// when the statement fails.
        /// </summary>
        public bool DisableAllUsersPrivateVaultCustomSecurity()
        {
            // For each row the XML declaration is stripped so the text casts to xml, every child
            // of the CustomSecurity root is copied, a HasUserVaultAccess element with value No is
            // appended, and the declaration plus CR LF is put back in front. For example,
            // declaration + '<CustomSecurity><A>1</A></CustomSecurity>' becomes declaration, line
            // break,
            // '<CustomSecurity><A>1</A><HasUserVaultAccess>No</HasUserVaultAccess></CustomSecurity>'.
            // The statement takes no parameters, so PrepareDbCommand leaves the '?' characters in
            // the declaration as they are.
            const string sql = @"UPDATE us
SET CustomSecurity = '<?xml version=""1.0"" encoding=""utf-8""?>' + CHAR(13) + CHAR(10) +
                     CAST((
                         SELECT
                             cs.query('for $n in /CustomSecurity/* return $n')
                              , CAST('<HasUserVaultAccess>No</HasUserVaultAccess>' AS XML)
                         FOR XML PATH('CustomSecurity'), TYPE
                     ) AS NVARCHAR(MAX))
FROM UserSecurity us
         CROSS APPLY (
    SELECT CAST(REPLACE(us.CustomSecurity, '<?xml version=""1.0"" encoding=""utf-8""?>', '') AS XML) AS cs
) AS derived
WHERE ISNULL(us.CustomSecurity, '') <> ''
  AND us.HasUserVaultAccess = 0;";

            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    ExecuteNonQuery(sql, sqlConnection);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads every dbo.AppSettings row and decrypts the values whose Encrypt flag is set. A
        /// null config returns an empty list before any database access. After an exception the
        /// list holds whatever rows were added before the failure, so a caller can receive a
        /// partial set.
        /// </summary>
        public IEnumerable<AppSetting> GetAppSettings(EncryptionConfig encryptionConfig)
        {
            var settings = new List<AppSetting>();
            if (encryptionConfig == null)
            {
                return settings;
            }

            // With no connection string the method returns the empty list early instead of letting
            // SqlConnection fail.
            if (string.IsNullOrEmpty(ConnectionString))
            {
                return settings;
            }

            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    if (connection == null)
                    {
                        return settings;
                    }

                    DataTable dt;
                    using (var sqladp = new SqlDataAdapter("select Name, Value, Encrypt from dbo.AppSettings", connection))
                    {
                        var ds = new DataSet();
                        sqladp.Fill(ds);

                        dt = ds.Tables[0];
                    }

                    foreach (DataRow row in dt.Rows)
                    {
                        var appSetting = new AppSetting()
                        {
                            Encrypt = DataRowHelper.GetBoolField(row, "Encrypt", false),
                            Name = DataRowHelper.GetStringField(row, "Name")
                        };
                        var value = DataRowHelper.GetStringField(row, "Value");
                        // Only flagged values go through AdvancedDecrypt with the token storage
                        // key; unflagged values are returned as stored. SaveAppSettingsToDatabase
                        // encrypts with the same TokenStorageKey, so reads and writes must use the
                        // same key to round-trip.
                        appSetting.Value = appSetting.Encrypt ? UnsafeAdvancedEncryptionManager.AdvancedDecrypt(value, encryptionConfig.TokenStorageKey) : value;

                        settings.Add(appSetting);
                    }

                    // The success path returns an array copy, while the early-exit and error paths
                    // return the list itself.
                    return settings.ToArray();
                }
            }
            catch (Exception exception)
            {
                OnLogError(exception);
            }

            return settings;
        }

        /// <summary>
        /// Lists each user and Azure AD group pair with the latest checkout date among expired
        /// checkouts. A checkout qualifies when its settings have an AzureADUser credential type
        /// and a non-empty GroupsRequested, and a PamLog entry shows it was once active. Rows are
        /// ordered by group name; on failure the error is logged and an empty array is returned.
        /// </summary>
        public IEnumerable<AzureADJITCVEPotentialUser> GetAzureADJITCVEPotentialUsers()
        {
            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    if (connection == null)
                    {
                        return Array.Empty<AzureADJITCVEPotentialUser>();
                    }

                    // REPLACE removes encoding="utf-8" from the stored settings before every CAST
                    // to xml, because SQL Server will not accept a UTF-8 declaration on text it
                    // reads as Unicode. The derived table ad expands each requested
                    // PamAzureAdGroup node into one row per checkout and group name. The final
                    // Name is not null test turns the LEFT JOIN into a filter that drops checkouts
                    // without any group.
                    using (var dataAdapter = new SqlDataAdapter(@"
               SELECT Username as [User], Name as [Group], MAX(CheckoutDateTime) as [LastDate]
               FROM dbo.PamCheckout
               LEFT JOIN dbo.PamCredential on dbo.PamCheckout.CredentialID = dbo.PamCredential.ID
               LEFT JOIN (SELECT Id as CheckoutID,  PamAzureAdGroup.value('(Name)[1]', 'NVARCHAR(max)') AS Name
	            FROM (
	             (SELECT Id, CAST(REPLACE(JitElevationSettings, 'encoding=""utf-8""', '') as xml) AS XmlDataConverted
	              FROM PamCheckout) AS ConvertedTable
                  CROSS APPLY XmlDataConverted.nodes('/Settings/GroupsRequested/PamAzureAdGroup') AS GroupsRequested(PamAzureAdGroup))
	              ) ad on ad.CheckoutID = PamCheckout.ID
	              WHERE dbo.PamCheckout.Status = 6 /*Expired*/
                  AND CAST(REPLACE(dbo.PamCheckout.JitElevationSettings, 'encoding=""utf-8""', '') as xml).value('(/Settings/CredentialType)[1]',  'NVARCHAR(MAX)') = 'AzureADUser'
                  AND CAST(REPLACE(dbo.PamCheckout.JitElevationSettings, 'encoding=""utf-8""', '') as xml).value('(/Settings/GroupsRequested)[1]',  'NVARCHAR(MAX)') != ''
                  AND EXISTS (SELECT 1 FROM dbo.PamLog WHERE MessageType = 99 /*PamCheckoutActive*/ AND [CheckoutID] = dbo.PamCheckout.ID)
	              AND Name is not null
	              GROUP BY Username, Name
	              ORDER BY 2
            ", connection))
                    {
                        using (var dataSet = new DataSet())
                        {
                            dataAdapter.Fill(dataSet);
                            // The Select is lazy, but it runs over rows of a DataTable that was
                            // already filled in memory, so enumerating after the connection has
                            // closed still works.
                            return dataSet.Tables[0].Rows
                                .Cast<DataRow>()
                                .Select(row => new AzureADJITCVEPotentialUser(DataRowHelper.GetStringField(row, "User"), DataRowHelper.GetStringField(row, "Group"), DataRowHelper.GetDateTimeField(row, "LastDate")));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return Array.Empty<AzureADJITCVEPotentialUser>();
            }
        }

        /// <summary>
        /// Uses the catalog-less server connection and the ADO.NET 'Databases' schema collection,
        /// creating one Database per Database_Name value. Any failure is logged and gives an empty
        /// array.
        /// </summary>
        public IEnumerable<Database> GetDatabases()
        {
            try
            {
                using (var sqlConnection = GetOpenedServerSqlConnection())
                {
                    return sqlConnection.GetSchema("Databases").Select().Select(database => new Database
                    {
                        Name = $"{database["Database_Name"]}"
                    });
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return Array.Empty<Database>();
            }
        }

        /// <summary>
        /// A NULL DatabaseVersion arrives as DBNull and maps to 0. With no DatabaseInfo row
        /// ExecuteScalar returns null, the cast to int throws, and the catch also yields 0.
        /// GetVersion, by contrast, reports failures as -1.
        /// </summary>
        public int GetDatabaseVersion()
        {
            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    return ExecuteScalar<int>("SELECT DatabaseVersion FROM dbo.DatabaseInfo", connection);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Reads the Settings XML from DatabaseInfo, removes the VaultTemplates element when it is
        /// present, and parses the rest into DataSourceSettings. A NULL Settings column makes
        /// XElement.Parse throw, so missing settings, like any other failure, give null after
        /// logging.
        /// </summary>
        public DataSourceSettings GetDataSourceSettings()
        {
            try
            {
                string settings;
                using (var connection = GetOpenedSqlConnection())
                {
                    settings = ExecuteScalar<string>("SELECT Settings FROM dbo.DatabaseInfo", connection);
                }

                var element = XElement.Parse(settings);

                element.Element("VaultTemplates")?.Remove();

                return DataSourceSettings.FromXml(element.ToString());
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return null;
            }
        }

        /// <summary>
        /// Has no try block, so connection and query errors reach the caller. No row for the user
        /// ID gives null; otherwise the UserSettings text, which may itself be null, is handed to
        /// SerializationManager for deserialisation.
        /// </summary>
        public DataSourceUserSettings GetDataSourceUserSettings(Guid userId)
        {
            const string query = @"
SELECT UserSettings 
FROM UserAccount
WHERE ID = @ID";

            var parameters = new[] { new SqlParameter { ParameterName = "@ID", Value = userId } };
            var row = GetDataTable(query, parameters).Rows.Cast<DataRow>().FirstOrDefault();

            return row == null ? null : SerializationManager.LoadObjectFromString<DataSourceUserSettings>(DataRowHelper.GetNullableStringField(row, "UserSettings"), false);
        }

        /// <summary>
        /// Reads every DomainConfiguration column and lets DomainConfigurationHelper, built with
        /// the encryption config, turn the rows into models. A null config gives an empty list
        /// without a query, and errors are logged with the list returned as it stands.
        /// </summary>
        public IEnumerable<DomainConfigurationModel> GetDomains(EncryptionConfig encryptionConfig)
        {
            var domains = new List<DomainConfigurationModel>();
            if (encryptionConfig == null)
            {
                return domains;
            }

            try
            {
                using (var conn = GetOpenedSqlConnection())
                {
                    if (conn == null)
                    {
                        return domains;
                    }

                    DataTable dt;
                    using (var sqladp = new SqlDataAdapter("SELECT * from dbo.DomainConfiguration", conn))
                    {
                        var ds = new DataSet();
                        sqladp.Fill(ds);

                        dt = ds.Tables[0];
                    }

                    domains.AddRange(new DomainConfigurationHelper(encryptionConfig).GetDomainConfigurationModelsFromRows(dt.Rows.Cast<DataRow>()));

                    return domains;
                }
            }
            catch (Exception exception)
            {
                OnLogError(exception);
            }

            return domains;
        }

        /// <summary>
        /// Reverses SetSOLROTIAConsolePassword: the hex ConsoleInfo text is turned back into bytes,
        /// decrypted with PasswordStorageKey and deserialised into ConsolePassword. A SqlException
        /// numbered 207 is logged and answered with a password in state PasswordDisabled rather
        /// than null. A null config or connection string and every other failure give null.
        /// </summary>
        public ConsolePassword GetSOLROTIAConsolePassword(EncryptionConfig config)
        {
            if (config == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(ConnectionString))
            {
                return null;
            }

            try
            {
                string consoleInfo;
                using (var conn = GetOpenedSqlConnection())
                {
                    consoleInfo = ExecuteScalar<string>("SELECT ConsoleInfo FROM dbo.DatabaseInfo", conn);
                }

                return SerializationUtils.LoadObjectFromBytes<ConsolePassword>(UnsafeAdvancedEncryptionManager.AdvancedDecrypt(consoleInfo.HexStringToByteArray(), config.PasswordStorageKey), true);
            }
            catch (SqlException e) when (e.Number == 207)
            {
                OnLogError(e);
                return new ConsolePassword { PasswordState = SOLROTIAConsolePasswordState.PasswordDisabled };
            }
            catch (Exception exception)
            {
                OnLogError(exception);
            }

            return null;
        }

        /// <summary>
        /// Collects connections kept in user vaults whose Data does not contain '&lt;?xml'. For
        /// each UserSecurity row with UserType 0, the derived table v supplies two vault IDs: the
        /// user's own ID and the ID returned by dbo.fn_GetUserSettingsVaultId. Both are joined to
        /// Connections.RepositoryID with the user's ID carried along as OwnerUserId. There is no
        /// try block, so errors propagate.
        /// </summary>
        public IEnumerable<SimpleConnectionData> GetEncryptedUserVaultsConnections()
        {
            var result = new List<SimpleConnectionData>();
            const string sql = @"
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
";

            // ForEach is a shared utility extension. Each row is mapped by
            // SimpleConnectionData.InitFromDataRow, then given the owner ID, which is read as a
            // string and converted with ToGuid.
            GetDataTable(sql).Rows.Cast<DataRow>().ForEach(row =>
            {
                var connectionData = SimpleConnectionData.InitFromDataRow(row);
                connectionData.OwnerUserId = DataRowHelper.GetStringField(row, "OwnerUserId").ToGuid();

                result.Add(connectionData);
            });

            return result;
        }

        /// <summary>
        /// LogMessageWhereClauseBuilder turns the filter into a WHERE fragment plus its parameters.
        /// The private overload adds the row limit and newest-first order, and the Local date kind
        /// asks LogMessage.FromDataRow to convert times to local time.
        /// </summary>
        public LogMessage[] GetLatestServerLogs(LogFilter filter, int top)
        {
            var builder = new LogMessageWhereClauseBuilder();
            var (whereClause, parameters) = builder.Build(filter);
            return GetLatestServerLogs(whereClause, parameters, top, filter.DateKind == ConnectionLogGridDateKind.Local);
        }

        /// <summary>
        /// Counts enabled users with UserType 0, excluding application users (AuthenticationType
        /// 9); NOLOCK reads without waiting on row locks. From database version 839 linked accounts
        /// count once. For example, with user A and user B whose LinkedAccountID is A while A's is
        /// NULL, ISNULL gives A for both rows and the count is 1, where the legacy query counts 2.
        /// Errors are logged and give 0.
        /// </summary>
        public int GetLicenseUserCount()
        {
            try
            {
                const string queryLegacy = "SELECT COUNT(*)\r\n                    FROM dbo.UserAccount AS a WITH (NOLOCK)\r\n                    INNER JOIN dbo.UserSecurity AS s WITH (NOLOCK) ON a.ID = s.ID\r\n                    WHERE UserType=0 /*Users*/\r\n                    AND isEnabled = 1 \r\n                    AND AuthenticationType != 9 /*Application Users*/";

                const string queryWithLinkedAccountId = @"SELECT COUNT(DISTINCT(ISNULL(s.LinkedAccountID, s.ID)))
                    FROM dbo.UserAccount AS a WITH (NOLOCK)
                    INNER JOIN dbo.UserSecurity AS s WITH (NOLOCK) ON a.ID = s.ID
                    WHERE UserType=0 /*Users*/
                    AND isEnabled = 1 
                    AND AuthenticationType != 9 /*Application Users*/";

                // GetVersion returns -1 on failure, so a version that cannot be read selects the
                // legacy query.
                var query = GetVersion() < 839 ? queryLegacy : queryWithLinkedAccountId;

                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    return ExecuteScalar<int>(query, sqlConnection);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Matches the text '&lt;SecurityProviderSettings&gt;' anywhere inside RepositorySettings
        /// without parsing the XML. There is no try block, so errors propagate.
        /// </summary>
        public IEnumerable<string> GetNamesFromRepositoriesWithSecurityProviders()
        {
            var query = @"
SELECT 
    Name 
FROM 
    Repository 
WHERE 
    RepositorySettings IS NOT NULL AND 
    RepositorySettings LIKE '%<SecurityProviderSettings>%'";

            return GetDataTable(query).Rows
                .Cast<DataRow>()
                .Select(row => DataRowHelper.GetStringField(row, "Name"));
        }

        /// <summary>
        /// Returns the Licenses column as stored, or null when it is NULL, and lets exceptions
        /// propagate; SaveLicenses writes the same column.
        /// </summary>
        public string GetObfuscatedLicenses()
        {
            const string query = "SELECT Licenses FROM DatabaseInfo";

            using (var sqlConnection = GetOpenedSqlConnection())
            {
                return ExecuteScalar<string>(query, sqlConnection);
            }
        }

        /// <summary>
        /// Finds privileged sets that hold as many groups as their provider has privileges. jp
        /// counts JitProviderPrivilege rows per provider, jps counts the groups linked to each
        /// JitProviderSet, and the WHERE keeps the pairs whose counts are equal. For example, a
        /// provider with 3 privileges and sets of 3 and 2 groups yields only the first set. The
        /// test compares counts rather than which groups are linked, and the provider name comes
        /// from PamCredential.Label.
        /// </summary>
        public IEnumerable<ProviderPriviledgeSet> GetProviderPriviledgeSetWithAllGroups()
        {
            const string query = @"SELECT 
    jp.ProviderId,
    jps.Name AS PrivilegedSetName,
    pc.Label AS ProviderName
FROM 
    (SELECT 
        ProviderId, 
        COUNT(*) AS nbOfSelectedGroup
     FROM [dbo].[JitProviderPrivilege]
     GROUP BY ProviderId) jp
LEFT JOIN 
    (SELECT 
        jpsjpp.[JitProviderSetID], 
        jps.ProviderId,
        jps.Name, 
        COUNT(*) AS nbOfSelectedGroupInPrivilegedSet
     FROM [dbo].[JitProviderSetJitProviderPrivilege] as jpsjpp
     LEFT JOIN [dbo].[JitProviderSet] as jps 
        ON jps.ID = jpsjpp.JitProviderSetID
     GROUP BY jpsjpp.[JitProviderSetID], jps.ProviderId, jps.Name) jps
    ON jp.ProviderId = jps.ProviderId
LEFT JOIN 
    [dbo].[PamCredential] pc 
    ON pc.ID = jp.ProviderId
WHERE jp.nbOfSelectedGroup = jps.nbOfSelectedGroupInPrivilegedSet
ORDER BY jp.ProviderId;";

            try
            {
                return GetDataTable(query).Rows
                    .Cast<DataRow>()
                    .Select(row => new ProviderPriviledgeSet(DataRowHelper.GetStringField(row, "ProviderName"), DataRowHelper.GetStringField(row, "PrivilegedSetName")));
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return Enumerable.Empty<ProviderPriviledgeSet>();
            }
        }

        /// <summary>
        /// Detects Azure SQL by ServerProperty('Edition') returning 'SQL Azure' and passes that
        /// flag, the scripts path and the version details to SchemaManager.GetSchema. Errors are
        /// not caught.
        /// </summary>
        public string GetSchema(string consoleVersion, string instanceName, string instanceVersion, string databaseScriptsPath)
        {
            var isAzure = SOLROTIAUpdater.ExecuteScalar<string>("SELECT ServerProperty('Edition')") == "SQL Azure";
            return SchemaManager.GetSchema(Logger, SOLROTIAUpdater, databaseScriptsPath, consoleVersion, instanceName, instanceVersion, isAzure);
        }

        /// <summary>
        /// Uses the same filter translation as GetLatestServerLogs but applies no row limit and no
        /// ORDER BY, so every matching row comes back in the order the server returns it.
        /// </summary>
        public LogMessage[] GetServerLogs(LogFilter filter)
        {
            var builder = new LogMessageWhereClauseBuilder();
            var (whereClause, parameters) = builder.Build(filter);

            return GetServerLogs(whereClause, parameters, filter.DateKind == ConnectionLogGridDateKind.Local);
        }

        /// <summary>
        /// compatibility_level is a tinyint, which ADO.NET returns as a byte, so the unboxing cast
        /// to byte matches it. A failed read is logged and reported as 0.
        /// </summary>
        public byte GetSQLCompatibilityLevel()
        {
            try
            {
                const string query = @"SELECT compatibility_level
FROM sys.databases
WHERE name = DB_NAME();";

                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    return ExecuteScalar<byte>(query, sqlConnection);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Selects users who either have ConnectionOverridesSafe set or own a UserOverride
        /// connection in the vault given by dbo.fn_GetUserSettingsVaultId. Only ID and
        /// ConnectionOverridesSafe are read for UserSpecificSettings.InitFromDataRow, and errors
        /// propagate.
        /// </summary>
        public IEnumerable<UserSpecificSettings> GetUsersWithUserSpecificSettings()
        {
            const string query = @"SELECT ua.ID, ua.ConnectionOverridesSafe
FROM dbo.UserAccount ua
WHERE ua.ConnectionOverridesSafe IS NOT NULL
   OR EXISTS (
       SELECT 1
       FROM dbo.Connections c
       WHERE c.RepositoryID = dbo.fn_GetUserSettingsVaultId(ua.ID)
         AND c.ConnectionSubType = 'UserOverride'
   )";

            return GetDataTable(query).Rows.Cast<DataRow>().Select(UserSpecificSettings.InitFromDataRow);
        }

        /// <summary>
        /// Returns -1 on any failure, including a missing DatabaseInfo table or row, since
        /// ExecuteScalar then gives null and the int cast throws. A NULL version reads as 0 through
        /// isnull. HasVersionNumber and GetLicenseUserCount both depend on the -1 value.
        /// </summary>
        public int GetVersion()
        {
            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    return ExecuteScalar<int>("Select top 1 isnull(DatabaseVersion, 0) From dbo.DatabaseInfo", connection);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// True only when at least one AppSettings row has Encrypt = 1. No matching row gives null
        /// and so false, and errors also give false without logging.
        /// </summary>
        public bool HasAppSettings()
        {
            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    var result = ExecuteScalar<int?>("SELECT TOP 1 1 FROM dbo.AppSettings WHERE Encrypt = 1", connection);
                    return result.HasValue;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when some DatabaseInfo row has non-NULL Settings; errors give false without
        /// logging.
        /// </summary>
        public bool HasDataSourceSettings()
        {
            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    var result = ExecuteScalar<int?>("SELECT TOP 1 1 FROM dbo.DatabaseInfo WHERE Settings IS NOT NULL", connection);
                    return result.HasValue;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Any successful read counts, including 0 from a NULL version; only GetVersion's failure
        /// value of -1 gives false.
        /// </summary>
        public bool HasVersionNumber()
        {
            return GetVersion() >= 0;
        }

        /// <summary>
        /// Runs the DBScriptInit text from DatabaseUpdater as a single command on the database
        /// connection. It has no parameters, so PrepareDbCommand leaves it unchanged, and errors go
        /// directly to Logger before false is returned.
        /// </summary>
        public bool InitializeDatabaseSchema()
        {
            try
            {
                using (var connection = GetOpenedSqlConnection())
                {
                    var updater = new Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater(SOLROTIAUpdater);
                    ExecuteNonQuery(updater.DBScriptInit, connection);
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
        /// Builds fresh DataSourceSettings through ApplyDefaultSettings, serialises them, and
        /// stores them with the current environment user name. The UPDATE has no WHERE clause, so
        /// every DatabaseInfo row gets them, and NEWID() gives ConnectionCacheID and
        /// IntelligentCacheID new values.
        /// </summary>
        public bool InitializeDataSourceSettings()
        {
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var databaseSetting = new DataSourceSettings();
                    ApplyDefaultSettings(databaseSetting);
                    var sqlParameters = new[]
                    {
                        new SqlParameter {ParameterName = "@Settings", Value = SerializationManager.SaveObjectToString(databaseSetting)},
                        new SqlParameter { ParameterName = "@DataSourceSettingModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName() },
                        new SqlParameter { ParameterName = "@DataSourceSettingModifiedUserName", Value = EnvironnementHelper.GetEnvironementUserName() },
                    };

                    // The three '?' placeholders are filled in parameter order with @Settings, the
                    // logged user name and the user name, which matches the SET list.
                    var query = @"update dbo.DatabaseInfo
set Settings = ?
    ,DataSourceSettingModifiedLoggedUserName = ?
    ,DataSourceSettingModifiedUserName = ?
    ,ConnectionCacheID = NEWID()
    ,IntelligentCacheID = NEWID()";
                    ExecuteNonQuery(query, sqlConnection, sqlParameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts a gateway with fixed defaults: ExpirationMinutes 5, HealthCheckInterval 60, not
        /// the default gateway, no forced IP address, and TimeSynced set to the current UTC time.
        /// On failure only the exception message is logged, as a warning, and false is returned.
        /// </summary>
        public bool InsertDaldevelGateway(Guid gatewayId, string serverName, string serverDescription, string apiListener, int rdpPort)
        {
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var parameters = new[]
                                     {
                                         new SqlParameter { ParameterName = "@ID", Value = gatewayId },
                                         new SqlParameter { ParameterName = "@Name", Value = serverName },
                                         new SqlParameter { ParameterName = "@Description", Value = serverDescription },
                                         new SqlParameter { ParameterName = "@ApiListener", Value = apiListener },
                                         new SqlParameter { ParameterName = "@RdpPort", Value = rdpPort },
                                         new SqlParameter { ParameterName = "@ExpirationMinutes", Value = 5 },
                                         new SqlParameter { ParameterName = "@HealthCheckInterval", Value = 60 },
                                         new SqlParameter { ParameterName = "@IsDefault", Value = false },
                                         new SqlParameter { ParameterName = "@ForceIpAddress", Value = false },
                                         new SqlParameter { ParameterName = "@TimeSynced", Value = DateTime.UtcNow },
                                     };

                    var sql = @"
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
;";

                    ExecuteNonQuery(sql, sqlConnection, parameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogWarning(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// IS_ROLEMEMBER returns 1 for members; 0, NULL or an error all give false, and errors are
        /// logged.
        /// </summary>
        public bool IsDbOwner()
        {
            var query = @"SELECT IS_ROLEMEMBER ('db_owner')";

            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var res = ExecuteScalar<int?>(query, sqlConnection);
                    return (res ?? 0) == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// A contained database, which per IsDatabaseContained includes Azure SQL, keeps its users
        /// in sys.database_principals, so that view is checked. Otherwise the server login list is
        /// queried, and ServerLoginExists falls back to the database view when that query is
        /// refused.
        /// </summary>
        public bool LoginExists(string userName)
        {
            try
            {
                if (Contained)
                {
                    return DatabaseUserExists(userName);
                }
                else
                {
                    return ServerLoginExists(userName);
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Moves every login token's expiration to now, but only for tokens that would expire
        /// later, so rows that have already expired keep their original date. A single parameter
        /// supplies the same UTC instant to both the SET and the WHERE.
        /// </summary>
        public void LogOffAllUsers()
        {
            const string sql = "UPDATE dbo.LoginHistory SET TokenExpirationDate=@ExpirationDate where TokenExpirationDate > @ExpirationDate";
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    ExecuteNonQuery(sql, sqlConnection, new[] { new SqlParameter { ParameterName = "@ExpirationDate", DbType = DbType.DateTime, Value = DateTime.UtcNow } });
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
            }
        }

        /// <summary>
        /// Delegates to a DatabaseUpdater built on the shared updater. Progress reports and
        /// cancellation are passed straight through, and exceptions reach the caller.
        /// </summary>
        public async Task RebuildIndexes(IProgress<Daldevel.RemoteDesktopManager.Business.DataSources.IndexesRebuildProgress> progress, CancellationToken cancellationToken = default)
        {
            var updater = new Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater(SOLROTIAUpdater);
            await updater.RebuildIndexes(progress, cancellationToken);
        }

        /// <summary>
        /// Writes all settings in one transaction, so either every upsert commits or the whole
        /// batch is rolled back; any error is logged and reported as false.
        /// </summary>
        public bool SaveAppSettings(IEnumerable<AppSetting> appSettings, EncryptionConfig config)
        {
            SqlTransaction transaction = null;
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    if (sqlConnection == null)
                    {
                        return false;
                    }

                    transaction = sqlConnection.BeginTransaction();
                    SaveAppSettingsToDatabase(appSettings, transaction, config);

                    transaction.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                // Disposing the connection rolls back an open transaction, so Rollback only runs
                // while the transaction still has its connection.
                if (transaction?.Connection != null)
                {
                    transaction.Rollback();
                }
                return false;
            }
        }

        /// <summary>
        /// Overwrites Data for one connection ID. An unknown ID simply updates no row without
        /// raising an error, while connection and SQL errors propagate.
        /// </summary>
        public void SaveConnectionData(Guid connectionId, string data)
        {
            const string query = "UPDATE dbo.Connections SET Data = @Data WHERE ID = @ID;";
            var sqlParameters = new List<SqlParameter>
            {
                new () { ParameterName = "@ID", Value = connectionId },
                new () { ParameterName = "@Data", Value = data },
            };

            using (var connection = GetOpenedSqlConnection())
            {
                ExecuteNonQuery(query, connection, sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// Serialises the settings with SerializationMode.Normal and, like
        /// InitializeDataSourceSettings, updates every DatabaseInfo row and renews both cache IDs.
        /// CreateParameter maps null values to DBNull, and errors are logged and reported as false.
        /// </summary>
        public bool SaveDataSourceSettings(DataSourceSettings settings)
        {
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var sqlParameters = new[]
                    {
                        CreateParameter("@Settings", settings.ToXml(SerializationMode.Normal)),
                        CreateParameter("@ModifiedUsername", EnvironnementHelper.GetEnvironementUserName()),
                        CreateParameter("@ModifiedLoggedUserName", EnvironnementHelper.GetEnvironementUserName()),
                    };

                    // The '?' placeholders are filled in parameter order. Both name parameters
                    // carry the same environment user name, so their order relative to the two
                    // name columns does not change what is stored.
                    const string query = @"UPDATE dbo.DatabaseInfo
                                SET Settings=?
                                    ,DataSourceSettingModifiedLoggedUserName=?
                                    ,DataSourceSettingModifiedUserName=?
                                    ,ConnectionCacheID=newid()
                                    ,IntelligentCacheID=newid()";

                    ExecuteNonQuery(query, sqlConnection, sqlParameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// A null value clears the column through DBNull.Value; the statement has no WHERE, so
        /// every DatabaseInfo row is updated.
        /// </summary>
        public bool SaveLicenses(string valueToSave)
        {
            try
            {
                const string query = "UPDATE dbo.DatabaseInfo SET Licenses = @Licenses;";

                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var sqlParameters = new[]
                    {
                        new SqlParameter { ParameterName = "@Licenses", Value = valueToSave ?? (object)DBNull.Value }
                    };

                    ExecuteNonQuery(query, sqlConnection, sqlParameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Saves a user's account, security and profile rows in one transaction, inserting each row
        /// that is missing and updating each one that exists. The account step decides whether the
        /// user is new, and only then is the password hashed and stored, so editing an existing
        /// user never changes its password. Each existence check opens its own connection rather
        /// than using the transaction.
        /// </summary>
        public bool SaveUserInfo(UserEntity user, string password)
        {
            SqlTransaction tran = null;
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    if (sqlConnection == null)
                    {
                        return false;
                    }

                    tran = sqlConnection.BeginTransaction();

                    // Must run first, because its insert-or-update outcome sets newUser, which
                    // gates SaveUserPassword below.
                    var newUser = UpdateOrCreateUserAccount(user, tran);

                    UpdateOrCreateUserSecurity(user, tran);
                    UpdateOrCreateUserProfile(user, tran);

                    if (newUser)
                    {
                        SaveUserPassword(user, password, tran);
                    }

                    tran.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                if (tran?.Connection != null)
                {
                    tran.Rollback();
                }

                return false;
            }
        }

        /// <summary>
        /// Stores the connection override data with a 32-bit hash of it as
        /// ConnectionOverridesCacheID; null data sets both columns to NULL. The modified date and
        /// user names are refreshed as well, and errors propagate to the caller.
        /// </summary>
        public void SaveUserSpecificSettings(Guid userId, ConnectionOverrideInfoEntity connectionOverride)
        {
            const string query = @"
UPDATE 
    dbo.UserAccount 
SET
    ConnectionOverrides = @Override,
    ConnectionOverridesCacheID = @ConnectionOverridesHash,
    ModifiedDate = @ModifiedDate, 
    ModifiedUserName = @ModifiedUsername, 
    ModifiedLoggedUserName = @ModifiedLoggedUserName
WHERE 
    ID = @ID;";

            using (var conn = GetOpenedSqlConnection())
            {
                var connectionOverridesHash = connectionOverride.Data == null ? null : StringUtils.GetHashCode32(connectionOverride.Data).ToString();
                var sqlParameters = new[]
                {
                    new SqlParameter { ParameterName = "@ID", Value = userId },
                    new SqlParameter { ParameterName = "@Override", Value = (object)connectionOverride.Data ?? DBNull.Value },
                    new SqlParameter { ParameterName = "@ConnectionOverridesHash", Value = (object)connectionOverridesHash ?? DBNull.Value },
                    new SqlParameter { ParameterName = "@ModifiedDate", Value = DateTime.UtcNow },
                    new SqlParameter { ParameterName = "@ModifiedUsername", Value = EnvironnementHelper.GetEnvironementUserName() },
                    new SqlParameter { ParameterName = "@ModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName() },
                };

                ExecuteNonQuery(query, conn, sqlParameters);
            }
        }

        /// <summary>
        /// The password object is serialised, encrypted with the password storage key and stored as
        /// hex, which is the inverse of GetSOLROTIAConsolePassword.
        /// </summary>
        public bool SetSOLROTIAConsolePassword(ConsolePassword solrotiaConsolePasswordArg, EncryptionConfig config)
        {
            try
            {
                var consoleInfo = UnsafeAdvancedEncryptionManager.AdvancedEncrypt(SerializationUtils.SaveObjectToBytes(solrotiaConsolePasswordArg), config.PasswordStorageKey).ByteArrayToHexString();

                using (var dbConnection = GetOpenedSqlConnection())
                {
                    // UpdateDataBaseConsoleInfo writes the hex text to every DatabaseInfo row. A
                    // null config already throws while reading PasswordStorageKey inside the try,
                    // so that case returns false.
                    UpdateDataBaseConsoleInfo(consoleInfo, dbConnection);
                }
            }
            catch (Exception exception)
            {
                OnLogError(exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The level is a byte formatted into the statement, and the database name is bracketed by
        /// GetSafeDatabaseName, because ALTER DATABASE takes neither as a parameter. A SqlException
        /// numbered 15048 returns false without logging; every other failure is logged first.
        /// </summary>
        public bool SetSQLCompatibilityLevel(byte newCompatibilityLevel)
        {
            try
            {
                var sql = $@"ALTER DATABASE {GetSafeDatabaseName()}
SET COMPATIBILITY_LEVEL = {newCompatibilityLevel};";

                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    ExecuteNonQuery(sql, sqlConnection);
                    return true;
                }
            }
            catch (SqlException ex) when (ex.Number == 15048)
            {
                return false;
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Grants user vault access on the first user template only. No templates gives false, and
        /// a template that already has access gives true without saving; otherwise its
        /// CustomSecurity flag is set to True and the whole settings object is saved. When
        /// GetDataSourceSettings returns null, reading UserTemplates throws, and the catch turns
        /// that into false.
        /// </summary>
        public bool SetUserTemplateAllowUserVault()
        {
            try
            {
                var settings = GetDataSourceSettings();
                var userTemplates = settings.UserTemplates;
                if (userTemplates == null || userTemplates.Count == 0)
                {
                    return false;
                }

                var existingUserTemplate = userTemplates[0];
                if (existingUserTemplate.HasUserVaultAccess)
                {
                    return true;
                }

                existingUserTemplate.CustomSecurity.HasUserVaultAccess = TriStateBoolean.True;
                SaveDataSourceSettings(settings);
                return true;
            }
            catch (Exception exception)
            {
                OnLogError(exception);
                return false;
            }
        }

        /// <summary>
        /// Opens the full connection string once; unlike DatabaseExists, a failure here is logged.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(ConnectionString))
                {
                    sqlConnection.Open();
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
        /// Checks only the server through the catalog-less string, so it can succeed while the
        /// database itself is missing.
        /// </summary>
        public bool TestServerConnection()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(ServerConnectionString))
                {
                    sqlConnection.Open();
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
        /// Creates a new SchemaManager on every call; the upgrade result and any exception come
        /// straight from it.
        /// </summary>
        public bool Update(string path)
        {
            return GetSchemaManager().Upgrade(path);
        }

        /// <summary>
        /// Records the health of one service instance under appId. A new row gets the machine name
        /// and a NULL message; an existing row gets a new type, status and check time, while its
        /// Name keeps the first value written. Errors are logged and reported as false.
        /// </summary>
        public bool UpsertService(Guid appId, ServiceType serviceType, Status status)
        {
            // ExecuteNonQuery discards the SELECT's result set; the SELECT is there only to set
            // @@ROWCOUNT, where 0 leads to the INSERT branch and anything else to the UPDATE.
            const string sql = @"
            SELECT * FROM dbo.Services WHERE ID=@ID;
            IF @@ROWCOUNT = 0
                BEGIN
                    INSERT INTO dbo.Services (ID, Name, ServiceType, Status, HealthChecked, Message)
                    VALUES (@ID, @Name, @ServiceType, @Status, @HealthChecked, NULL)
                END
            ELSE
                BEGIN
                    UPDATE dbo.Services
                    SET ServiceType = @ServiceType, Status = @Status, HealthChecked = @HealthChecked
                    WHERE ID = @ID 
                END
            ";

            // An empty appId or a missing Services table returns true without writing anything,
            // the same convention the delete methods use.
            if (appId == Guid.Empty || !SupportsServicesStatus())
            {
                return true;
            }

            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var sqlParameters = new[]
                    {
                        new SqlParameter { ParameterName = "@ID", Value = appId },
                        new SqlParameter { ParameterName = "@ServiceType", Value = serviceType },
                        new SqlParameter { ParameterName = "@Status", Value = status},
                        new SqlParameter { ParameterName = "@Name", Value = Environment.MachineName },
                        new SqlParameter { ParameterName = "@HealthChecked", Value = DateTime.UtcNow }
                    };
                    ExecuteNonQuery(sql, sqlConnection, sqlParameters);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        public bool UserExist(string userUsername)
        {
            try
            {
                var sqlParameters = new[]
                {
                    new SqlParameter { ParameterName = "@Name", Value = userUsername },
                };

                using (var conn = GetOpenedSqlConnection())
                {
                    var value = ExecuteScalar<object>("select 1 from dbo.UserSecurity where dbo.UserSecurity.Name = ? and dbo.UserSecurity.UserType = 0", conn, sqlParameters);
                    return value != null;
                }
            }
            catch (Exception exception)
            {
                OnLogError(exception);
                return false;
            }
        }

        /// <summary>
        /// Same as the two-argument overload, then forces the SqlDbType instead of keeping the type
        /// inferred from the value.
        /// </summary>
        protected SqlParameter CreateParameter(string name, SqlDbType dbType, object value)
        {
            var result = CreateParameter(name, value);

            result.SqlDbType = dbType;
            return result;
        }

        /// <summary>
        /// Also sets Size, which bounds the length of variable-length values such as strings.
        /// </summary>
        protected SqlParameter CreateParameter(string name, SqlDbType dbType, object value, int size)
        {

            var result = CreateParameter(name, value);
            result.Size = size;
            result.SqlDbType = dbType;
            return result;
        }

        /// <summary>
        /// Maps null to DBNull.Value, because SqlClient treats a parameter whose Value is null as
        /// not supplied and the command fails.
        /// </summary>
        protected SqlParameter CreateParameter(string name, object value)
        {
            var result = new SqlParameter
            {
                ParameterName = name
            };

            if (value == null)
            {
                value = DBNull.Value;
            }

            result.Value = value;
            return result;
        }

        /// <summary>
        /// Runs on the transaction's connection and enlists the command in it; SqlClient rejects a
        /// command on a connection with a pending local transaction unless Transaction is set.
        /// </summary>
        protected int ExecuteNonQuery(string sql, SqlTransaction transaction, SqlParameter[] parameters = null)
        {
            using (var cmd = CreateDbCommand(sql, transaction.Connection, parameters))
            {
                cmd.Transaction = transaction;
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the affected row count. The command is disposed here, while the connection
        /// remains the caller's to close.
        /// </summary>
        protected int ExecuteNonQuery(string sql, SqlConnection dbConnection, SqlParameter[] parameters = null)
        {
            using (var cmd = CreateDbCommand(sql, dbConnection, parameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it; passing
        /// CommandBehavior.CloseConnection makes disposing it also close the connection.
        /// </summary>
        protected IDataReader ExecuteReader(string sql, SqlTransaction transaction, SqlParameter[] parameters = null, CommandBehavior behavior = CommandBehavior.Default)
        {
            using (var cmd = CreateDbCommand(sql, transaction.Connection, parameters))
            {
                cmd.Transaction = transaction;
                return cmd.ExecuteReader(behavior);
            }
        }

        protected IDataReader ExecuteReader(string sql, SqlConnection dbConnection, SqlParameter[] parameters = null, CommandBehavior behavior = CommandBehavior.Default)
        {
            using (var cmd = CreateDbCommand(sql, dbConnection, parameters))
            {
                return cmd.ExecuteReader(behavior);
            }
        }

        /// <summary>
        /// The first column of the first row is returned. A NULL value arrives as DBNull and
        /// becomes default(T), and no row at all gives null. That null survives for reference and
        /// nullable types, which the int? and object existence checks rely on, but the cast throws
        /// for a plain value type such as int.
        /// </summary>
        protected T ExecuteScalar<T>(string sql, SqlConnection dbConnection, SqlParameter[] parameters = null)
        {
            using (var cmd = CreateDbCommand(sql, dbConnection, parameters))
            {
                var result = cmd.ExecuteScalar();
                return result == DBNull.Value ? default(T) : (T)result;
            }
        }

        /// <summary>
        /// Transaction twin of the overload above, with the same handling of null and DBNull.
        /// </summary>
        protected T ExecuteScalar<T>(string sql, SqlTransaction transaction, SqlParameter[] parameters = null)
        {
            using (var cmd = CreateDbCommand(sql, transaction.Connection, parameters))
            {
                cmd.Transaction = transaction;
                var result = cmd.ExecuteScalar();
                return result == DBNull.Value ? default(T) : (T)result;
            }
        }

        /// <summary>
        /// Fills a DataSet with every result set of the query. The data is detached and stays
        /// usable after the connection has been disposed.
        /// </summary>
        protected DataSet GetDataSet(string sql)
        {
            using (var server = GetOpenedSqlConnection())
            {
                using (var cmd = CreateDbCommand(sql, server))
                {
                    var dsProjects = new DataSet();

                    var sqlAdapter = new SqlDataAdapter(cmd);
                    sqlAdapter.Fill(dsProjects);
                    return dsProjects;
                }
            }
        }

        /// <summary>
        /// Each call creates and opens a new connection on the catalog-less string, and the caller
        /// must dispose it. Open throws on failure, so a null result never comes back.
        /// </summary>
        protected SqlConnection GetOpenedServerSqlConnection()
        {
            var connection = new SqlConnection(ServerConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Each call creates and opens a new connection to the database, and the caller must
        /// dispose it. Open throws on failure, so the null checks in callers are never true after
        /// this returns.
        /// </summary>
        protected SqlConnection GetOpenedSqlConnection()
        {
            var connection = new SqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Recomputes a catalog-less string from ConnectionString but, unlike the
        /// ServerConnectionString property, keeps any FailoverPartner.
        /// </summary>
        protected string GetServerConnectionString()
        {
            var csb = new SqlConnectionStringBuilder(ConnectionString) { InitialCatalog = string.Empty };
            return csb.ToString();
        }

        /// <summary>
        /// With no logger these helpers do nothing, so the failures that callers route here go
        /// unrecorded.
        /// </summary>
        protected void OnLogError(Exception exception)
        {
            Logger?.LogError(exception);
        }

        protected void OnLogInfo(string message)
        {
            Logger?.LogInfo(message);
        }

        protected void OnLogWarning(string message)
        {
            Logger?.LogWarning(message);
        }

        /// <summary>
        /// Checks INFORMATION_SCHEMA inside the given transaction for a base table of that name in
        /// any schema; views do not count.
        /// </summary>
        protected bool TableExists(string tableName, SqlTransaction transaction)
        {
            const string query =
@"IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES
                                             WHERE TABLE_TYPE='BASE TABLE'
                                             AND TABLE_NAME=@TableName)
                                            SELECT 1 AS res ELSE SELECT 0 AS res;";

            var res = ExecuteScalar<int>(query, transaction, new[] { new SqlParameter("@TableName", tableName) });
            return res != 0;
        }

        /// <summary>
        /// Joins the names with one space and drops whichever part is empty. 'Ann' and 'Lee' give
        /// 'Ann Lee', an empty first name and 'Lee' give 'Lee', and 'Ann' with a null last name
        /// gives 'Ann'. When both are empty, the last name is returned as it is, empty or null.
        /// </summary>
        private static string GetFullName(UserEntity user)
        {
            var fullName = user.UserProfile.FirstName;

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
        /// Null or empty arrays add nothing, so queries can run without parameters. The same
        /// SqlParameter objects are attached, and SqlClient allows a parameter to belong to only
        /// one collection at a time.
        /// </summary>
        private void AddParameters(SqlCommand dbCommand, SqlParameter[] dbParameters)
        {
            if (dbParameters.IsNullOrEmpty())
            {
                return;
            }

            foreach (var p in dbParameters)
            {
                dbCommand.Parameters.Add(p);
            }
        }

        /// <summary>
        /// Gives a new database a random upper-case DBID and copies defaults from
        /// CreateDatabaseSettings. It sets password rules of at least 8 characters with at least
        /// one lowercase letter, uppercase letter, digit and symbol for all users.
        /// AllowSubConnection is changed only when the defaults disallow it, and the pwned-password
        /// check is set only when it is enabled by default.
        /// </summary>
        private void ApplyDefaultSettings(DataSourceSettings dataSourceSettings)
        {
            dataSourceSettings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();

            var info = new CreateDatabaseSettings();
            if (!info.AllowSubConnection)
            {
                dataSourceSettings.AllowSubConnection = DefaultBoolean.False;
            }

            dataSourceSettings.AllowVirtualGroups = info.AllowVirtualGroups;

            dataSourceSettings.AllowLocalPasswordTemplates = info.AllowLocalPasswordTemplates;
            dataSourceSettings.AllowLocalTemplates = info.AllowLocalTemplates;

            dataSourceSettings.IsLockedDownByDefault = info.IsLockedDownByDefault;

            dataSourceSettings.CustomUserPasswordTemplateUsage = PasswordComplexityTemplateUsage.AllUser;
            dataSourceSettings.CustomUserPasswordMinimumLength = 8;
            dataSourceSettings.CustomUserPasswordMinimumLowercase = 1;
            dataSourceSettings.CustomUserPasswordMinimumUppercase = 1;
            dataSourceSettings.CustomUserPasswordMinimumNumeric = 1;
            dataSourceSettings.CustomUserPasswordMinimumSymbols = 1;

            if (info.EnablePwnedCheckByDefault)
            {
                dataSourceSettings.PasswordPwnedUsage = PasswordPwnedUsage.RecommendedConnection;
            }
        }

        /// <summary>
        /// A null table becomes an empty array through the rows of a new empty DataTable.
        /// </summary>
        private LogMessage[] ConvertToLogMessage(DataTable table, bool toLocalTime)
        {
            return (table?.Rows ?? new DataTable().Rows)
                .OfType<DataRow>()
                .Select(row => LogMessage.FromDataRow(row, toLocalTime))
                .ToArray();
        }

        /// <summary>
        /// Returns null when no connection is given; otherwise the command is bound to that
        /// connection and has no parameters yet.
        /// </summary>
        private SqlCommand CreateDbCommand(string sql, SqlConnection dbConnection)
        {
            if (dbConnection == null)
            {
                return null;
            }

            var sqlCommand = dbConnection.CreateCommand();
            sqlCommand.CommandText = sql;
            return sqlCommand;
        }

        /// <summary>
        /// Order matters here: the parameters must be attached before PrepareDbCommand runs,
        /// because it reads their names to fill the '?' placeholders.
        /// </summary>
        private SqlCommand CreateDbCommand(string sql, SqlConnection dbConnection, SqlParameter[] parameters)
        {
            var cmd = CreateDbCommand(sql, dbConnection);
            AddParameters(cmd, parameters);
            PrepareDbCommand(cmd);

            return cmd;
        }

        /// <summary>
        /// Looks for a database principal of type S, U or E, that is a SQL user, Windows user or
        /// external user, so roles and other principal kinds do not count. Errors are logged and
        /// give false.
        /// </summary>
        private bool DatabaseUserExists(string userName)
        {
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var loginExists = ExecuteScalar<int?>("SELECT 1 FROM sys.database_principals WHERE name = @UserName AND type IN ('S', 'U', 'E')", sqlConnection, new[] { new SqlParameter("@UserName", userName) });
                    return (loginExists ?? 0) == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens its own connection and returns only the first result set; the table is detached
        /// and usable after the connection closes.
        /// </summary>
        private DataTable GetDataTable(string sql, SqlParameter[] parameters = null)
        {
            using (var sqlConnection = GetOpenedSqlConnection())
            {
                using (var sqlAdapter = new SqlDataAdapter(CreateDbCommand(sql, sqlConnection, parameters)))
                {
                    var dsProjects = new DataSet();
                    sqlAdapter.Fill(dsProjects);
                    return dsProjects.Tables[0];
                }
            }
        }

        private LogMessage[] GetLatestServerLogs(string where, SqlParameter[] parameters, int top, bool toLocalTime)
        {
            string sql = "SELECT TOP (@TopCount) * FROM dbo.LogMessage";
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += " WHERE " + where;
            }
            sql += " ORDER BY CreationDate DESC";

            // The array is rebuilt one element longer, with @TopCount at index 0 and the filter
            // parameters copied after it, so parameters must not be null.
            var updatedParameters = new SqlParameter[parameters.Length + 1];
            updatedParameters[0] = new SqlParameter("@TopCount", top);
            Array.Copy(parameters, 0, updatedParameters, 1, parameters.Length);

            var table = GetDataTable(sql, updatedParameters);
            return ConvertToLogMessage(table, toLocalTime);
        }

        /// <summary>
        /// Brackets the name and doubles any closing bracket, so 'a]b' becomes '[a]]b]' and can be
        /// placed directly into ALTER DATABASE.
        /// </summary>
        private string GetSafeDatabaseName()
        {
            return "[" + databaseName.Replace("]", "]]") + "]";
        }

        private SchemaManager GetSchemaManager()
        {
            return new SchemaManager(Logger, this);
        }

        /// <summary>
        /// A blank WHERE fragment leaves the query as a plain SELECT of every log row.
        /// </summary>
        private LogMessage[] GetServerLogs(string where, SqlParameter[] parameters, bool toLocalTime)
        {
            string sql = "SELECT * FROM dbo.LogMessage";
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += " WHERE " + where;
            }

            var table = GetDataTable(sql, parameters);
            return ConvertToLogMessage(table, toLocalTime);
        }

        /// <summary>
        /// The twelve '?' placeholders are filled in array order, which matches the column list.
        /// The creator and modifier names are both the environment user name, and no password is
        /// written here; SaveUserPassword sets it afterwards for new users.
        /// </summary>
        private void InsertUserAccount(UserEntity user, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@ID", Value = user.UserAccount.ID},
                new SqlParameter {ParameterName = "@FullName", Value = GetFullName(user)},
                new SqlParameter {ParameterName = "@IsTemplate", Value = user.UserAccount.IsTemplate},
                new SqlParameter {ParameterName = "@Email", Value = user.UserAccount.Email},
                new SqlParameter {ParameterName = "@Data", Value = user.GetMetaData().ToXml()},
                new SqlParameter {ParameterName = "@CreationDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@CreatedByUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@CreatedByLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ModifiedDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@ModifiedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@UserMustChangePasswordAtNextLogon", Value = user.UserAccount.UserMustChangePasswordAtNextLogon}
            };

            ExecuteNonQuery(
                "INSERT INTO dbo.UserAccount (ID, FullName, IsTemplate, Email, Data, CreationDate, CreatedByUserName, CreatedByLoggedUserName, ModifiedDate, ModifiedUserName, ModifiedLoggedUserName, UserMustChangePasswordAtNextLogon) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);",
                transaction, sqlParameters);
        }

        /// <summary>
        /// The nineteen '?' placeholders follow the array order. Name is taken from
        /// UserSecurity.Name, while every other column comes from the profile or the clock.
        /// </summary>
        private void InsertUserProfile(UserEntity user, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@ID", Value = user.UserProfile.ID},
                new SqlParameter {ParameterName = "@UserID", Value = user.UserProfile.UserID},
                new SqlParameter {ParameterName = "@Name", Value = user.UserSecurity.Name},
                new SqlParameter {ParameterName = "@FirstName", Value = user.UserProfile.FirstName},
                new SqlParameter {ParameterName = "@LastName", Value = user.UserProfile.LastName},
                new SqlParameter {ParameterName = "@CompanyName", Value = user.UserProfile.CompanyName},
                new SqlParameter {ParameterName = "@Phone", Value = user.UserProfile.Phone},
                new SqlParameter {ParameterName = "@Fax", Value = user.UserProfile.Fax},
                new SqlParameter {ParameterName = "@State", Value = user.UserProfile.State},
                new SqlParameter {ParameterName = "@Address", Value = user.UserProfile.Address},
                new SqlParameter {ParameterName = "@CountryCode", Value = user.UserProfile.CountryCode},
                new SqlParameter {ParameterName = "@CountryName", Value = user.UserProfile.CountryName},
                new SqlParameter {ParameterName = "@GravatarEmail", Value = user.UserProfile.GravatarEmail},
                new SqlParameter {ParameterName = "@CreationDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@Culture", Value = user.UserProfile.Culture},
                new SqlParameter {ParameterName = "@Workphone", Value = user.UserProfile.Workphone},
                new SqlParameter {ParameterName = "@CellPhone", Value = user.UserProfile.CellPhone},
                new SqlParameter {ParameterName = "@JobTitle", Value = user.UserProfile.JobTitle},
                new SqlParameter {ParameterName = "@Department", Value = user.UserProfile.Department}
            };

            ExecuteNonQuery("INSERT INTO dbo.UserProfile (ID, UserID, Name, FirstName, LastName, CompanyName, Phone, Fax, State, Address, CountryCode, CountryName, GravatarEmail, CreationDate, Culture, Workphone, CellPhone, JobTitle, Department) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);",
                transaction, sqlParameters);
        }

        /// <summary>
        /// The twenty-three '?' placeholders follow the array order. The row's ID is
        /// UserAccount.ID, so the security row shares its key with the account row; a null UPN is
        /// stored as empty, and a blank LoginEmail is stored as NULL.
        /// </summary>
        private void InsertUserSecurity(UserEntity user, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@ID", Value = user.UserAccount.ID},
                new SqlParameter {ParameterName = "@Name", Value = user.UserSecurity.Name},
                new SqlParameter {ParameterName = "@UserType", Value = user.UserSecurity.UserType},
                new SqlParameter {ParameterName = "@IsAdministrator", Value = user.UserSecurity.IsAdministrator},
                new SqlParameter {ParameterName = "@IsEnabled", Value = user.UserSecurity.IsEnabled},
                new SqlParameter {ParameterName = "@CanAdd", Value = user.UserSecurity.CanAdd},
                new SqlParameter {ParameterName = "@CanDelete", Value = user.UserSecurity.CanDelete},
                new SqlParameter {ParameterName = "@CanEdit", Value = user.UserSecurity.CanEdit},
                new SqlParameter {ParameterName = "@CustomSecurity", Value = user.UserSecurity.GetProtectCustomSecurity()},
                new SqlParameter {ParameterName = "@CreationDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@CreatedByUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@CreatedByLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ModifiedDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@ModifiedUsername", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@AuthenticationType", Value = user.UserSecurity.ServerUserType},
                new SqlParameter {ParameterName = "@HasAccessRDM", Value = user.UserSecurity.HasAccessRDM},
                new SqlParameter {ParameterName = "@HasAccessWeb", Value = user.UserSecurity.HasAccessWeb},
                new SqlParameter {ParameterName = "@HasAccessWebLogin", Value = user.UserSecurity.HasAccessWebLogin},
                new SqlParameter {ParameterName = "@HasAccessLauncher", Value = user.UserSecurity.HasAccessLauncher},
                new SqlParameter {ParameterName = "@UPN", Value = user.UserSecurity.UPN ?? string.Empty},
                new SqlParameter {ParameterName = "@LoginEmail", Value = StringUtils.IsNullOrEmptyTrim(user.UserSecurity.LoginEmail) ? DBNull.Value : user.UserSecurity.LoginEmail},
                new SqlParameter {ParameterName = "@Repositories", Value = user.UserSecurity.Repositories}
            };

            ExecuteNonQuery(
                "INSERT INTO dbo.UserSecurity (ID, Name, UserType, IsAdministrator, IsEnabled, CanAdd, CanDelete, CanEdit, CustomSecurity, CreationDate, CreatedByUserName, CreatedByLoggedUserName, ModifiedDate, ModifiedUserName, ModifiedLoggedUserName, AuthenticationType, HasAccessRDM, HasAccessWeb, HasAccessWebLogin, HasAccessLauncher, UPN, LoginEmail, Repositories) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);",
                transaction, sqlParameters);
        }

        /// <summary>
        /// True for Azure SQL engine editions or for any non-zero containment setting. A NULL
        /// result or an error gives false, and Contained then keeps that false.
        /// </summary>
        private bool IsDatabaseContained()
        {
            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    var result = ExecuteScalar<bool?>(@"SELECT CAST(CASE 
                                    WHEN SERVERPROPERTY('EngineEdition') = 5 THEN 1  -- SQL Azure
                                    WHEN CONVERT(int, DATABASEPROPERTYEX(DB_NAME(), 'containment')) <> 0 THEN 1  -- Contained DB
                                    ELSE 0 
                                 END AS bit);", sqlConnection);

                    return result ?? false;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        private void PrepareDbCommand(SqlCommand dbCommand)
        {
            var sql = dbCommand.CommandText;

            foreach (SqlParameter parameter in dbCommand.Parameters)
            {
                sql = StringUtils.ReplaceFirst(sql, "?", parameter.ParameterName);
            }

            dbCommand.CommandText = sql;
        }

        /// <summary>
        /// Upserts each setting inside the caller's transaction, so any failure propagates out of
        /// the loop and lets SaveAppSettings roll back the whole batch.
        /// </summary>
        private void SaveAppSettingsToDatabase(IEnumerable<AppSetting> appSetting, SqlTransaction transaction, EncryptionConfig config)
        {
            var settings = appSetting.ToList();
            if (settings.Any())
            {
                // An extra AppSettingVersionId row with a new GUID is added only when there is
                // something to save, so each non-empty save writes a new version value, stored
                // unencrypted.
                settings.Add(new AppSetting { Name = "AppSettingVersionId", Value = Guid.NewGuid().ToString() });
            }

            settings.ForEach(appsetting =>
            {
                // Encryption replaces Value on the caller's own AppSetting objects, because ToList
                // copies references, not the objects. A null value marked for encryption is stored
                // as an empty string.
                if (appsetting.Encrypt)
                {
                    var formatedValue = appsetting.Value != null ? UnsafeAdvancedEncryptionManager.AdvancedEncrypt(appsetting.Value.ToString(), config.TokenStorageKey) : string.Empty;
                    appsetting.Value = formatedValue;
                }

                var nowDate = DateTime.UtcNow;
                var parameters = new[]
                {
                    new SqlParameter { ParameterName = "@Name", Value = appsetting.Name},
                    new SqlParameter { ParameterName = "@Value", Value = appsetting.Value ?? (object)DBNull.Value},
                    new SqlParameter { ParameterName = "@Encrypt", Value = appsetting.Encrypt},
                    new SqlParameter { ParameterName = "@CreationDate", Value = nowDate},
                    new SqlParameter { ParameterName = "@CreatedByUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                    new SqlParameter { ParameterName = "@CreatedByLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                    new SqlParameter { ParameterName = "@ModifiedDate", Value = nowDate},
                    new SqlParameter { ParameterName = "@ModifiedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                    new SqlParameter { ParameterName = "@ModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                };

                // Tries the UPDATE first and inserts only when @@ROWCOUNT is 0. The UPDATE uses
                // named parameters, and the nine '?' in VALUES are filled in array order, @Name,
                // @Value, @Encrypt, @CreationDate, then the five name and date parameters, which
                // matches the column list.
                var query = @"
update dbo.AppSettings
set Value = @Value,
Encrypt = @Encrypt,
ModifiedDate = @ModifiedDate,
ModifiedUserName = @ModifiedUserName,
ModifiedLoggedUserName = @ModifiedLoggedUserName
where Name = @Name
if @@rowcount = 0
begin
insert into
dbo.AppSettings
(Name, Value, Encrypt, CreationDate,
CreatedByUserName, CreatedByLoggedUserName,
ModifiedDate, ModifiedUserName, ModifiedLoggedUserName)
values(?, ?, ?, ?, ?, ?, ?, ?, ?)
end";

                ExecuteNonQuery(query, transaction, parameters);
            });
        }

        private void SaveUserPassword(UserEntity user, string password, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@Password", Value = UnsafeAdvancedEncryptionManager.HashPassword(password)},
                new SqlParameter {ParameterName = "@PasswordFormat", Value = UserEntityPasswordFormat.Encrypted},
                new SqlParameter {ParameterName = "@ID", Value = user.UserAccount.ID}
            };

            ExecuteNonQuery("update UserAccount set Password = ?, PasswordFormat = ? where ID = ?", transaction, sqlParameters);
        }

        /// <summary>
        /// Checks sys.server_principals through the catalog-less connection. Any SqlException, such
        /// as a refused server-level query, falls back to the database principal check, and other
        /// errors are logged and give false.
        /// </summary>
        private bool ServerLoginExists(string userName)
        {
            try
            {
                using (var sqlConnection = GetOpenedServerSqlConnection())
                {
                    var loginExists = ExecuteScalar<int?>("SELECT 1 FROM sys.server_principals WHERE name = @UserName", sqlConnection, new[] { new SqlParameter("@UserName", userName) });
                    return (loginExists ?? 0) == 1;
                }
            }
            catch (SqlException)
            {
                return DatabaseUserExists(userName);
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Tells the service methods whether dbo.Services exists, opening a new connection on each
        /// call. Errors are logged and give false, which callers treat as if the table were absent.
        /// </summary>
        private bool SupportsServicesStatus()
        {
            const string sql =
@"
            SELECT CASE WHEN EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES
                                     WHERE TABLE_SCHEMA = 'dbo' AND TABLE_NAME = 'Services' AND TABLE_TYPE = 'BASE TABLE')
                        THEN 1 ELSE 0 END";

            try
            {
                using (var sqlConnection = GetOpenedSqlConnection())
                {
                    return ExecuteScalar<int>(sql, sqlConnection) == 1;
                }
            }
            catch (Exception ex)
            {
                OnLogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the hex text as VarChar and, with no WHERE clause, writes it to every DatabaseInfo
        /// row.
        /// </summary>
        private void UpdateDataBaseConsoleInfo(string value, SqlConnection dbConnection)
        {
            const string query = "UPDATE dbo.DatabaseInfo SET ConsoleInfo=@info";
            ExecuteNonQuery(query, dbConnection, new[] { new SqlParameter { ParameterName = "@info", SqlDbType = SqlDbType.VarChar, Value = value } });
        }

        /// <summary>
        /// Returns true only when a new account row was inserted; SaveUserInfo uses that to decide
        /// whether a password must be stored.
        /// </summary>
        private bool UpdateOrCreateUserAccount(UserEntity user, SqlTransaction transaction)
        {
            if (UserAccountExists(user))
            {
                UpdateUserAccount(user, transaction);
                return false;
            }
            else
            {
                InsertUserAccount(user, transaction);
                return true;
            }
        }

        private void UpdateOrCreateUserProfile(UserEntity user, SqlTransaction transaction)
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

        /// <summary>
        /// Existence is checked by UserSecurity.ID, while both the insert and the update key the
        /// row by UserAccount.ID, so the two IDs must hold the same value for the check to find the
        /// row.
        /// </summary>
        private void UpdateOrCreateUserSecurity(UserEntity user, SqlTransaction transaction)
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

        private void UpdateUserAccount(UserEntity user, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@FullName", Value = GetFullName(user)},
                new SqlParameter {ParameterName = "@IsTemplate", Value = user.UserAccount.IsTemplate},
                new SqlParameter {ParameterName = "@Email", Value = user.UserAccount.Email},
                new SqlParameter {ParameterName = "@Data", Value = user.GetMetaData().ToXml()},
                new SqlParameter {ParameterName = "@ModifiedDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@ModifiedUsername", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ID", Value = user.UserAccount.ID}
            };

            ExecuteNonQuery(@"update dbo.UserAccount
set
    FullName = ?, IsTemplate = ?, Email = ?, Data = ?, ModifiedDate = ?, ModifiedUserName = ?, ModifiedLoggedUserName = ?
where ID = ?", transaction, sqlParameters);
        }

        private void UpdateUserProfile(UserEntity user, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@FirstName", Value = user.UserProfile.FirstName},
                new SqlParameter {ParameterName = "@LastName", Value = user.UserProfile.LastName},
                new SqlParameter {ParameterName = "@CompanyName", Value = user.UserProfile.CompanyName},
                new SqlParameter {ParameterName = "@Phone", Value = user.UserProfile.Phone},
                new SqlParameter {ParameterName = "@Fax", Value = user.UserProfile.Fax},
                new SqlParameter {ParameterName = "@State", Value = user.UserProfile.State},
                new SqlParameter {ParameterName = "@Address", Value = user.UserProfile.Address},
                new SqlParameter {ParameterName = "@CountryCode", Value = user.UserProfile.CountryCode},
                new SqlParameter {ParameterName = "@CountryName", Value = user.UserProfile.CountryName},
                new SqlParameter {ParameterName = "@GravatarEmail", Value = user.UserProfile.GravatarEmail},
                new SqlParameter {ParameterName = "@Culture", Value = user.UserProfile.Culture},
                new SqlParameter {ParameterName = "@Workphone", Value = user.UserProfile.Workphone},
                new SqlParameter {ParameterName = "@CellPhone", Value = user.UserProfile.CellPhone},
                new SqlParameter {ParameterName = "@JobTitle", Value = user.UserProfile.JobTitle},
                new SqlParameter {ParameterName = "@Department", Value = user.UserProfile.Department},
                new SqlParameter {ParameterName = "@ID", Value = user.UserProfile.ID}
            };

            ExecuteNonQuery("update dbo.UserProfile set FirstName = ?, LastName = ?, CompanyName = ?, Phone = ?, Fax = ?, State = ?, Address = ?, CountryCode = ?, CountryName = ?, GravatarEmail = ?, Culture = ?, Workphone = ?, CellPhone = ?, JobTitle = ?, Department = ? where ID = ?;", transaction, sqlParameters);
        }

        /// <summary>
        /// Updates permissions, access flags, identity fields and the modifier stamp but not
        /// UserType or the creation columns. The nineteen parameters follow the '?' order, ending
        /// with the account ID for the WHERE.
        /// </summary>
        private void UpdateUserSecurity(UserEntity user, SqlTransaction transaction)
        {
            var sqlParameters = new[]
            {
                new SqlParameter {ParameterName = "@IsAdministrator", Value = user.UserSecurity.IsAdministrator},
                new SqlParameter {ParameterName = "@CanAdd", Value = user.UserSecurity.CanAdd},
                new SqlParameter {ParameterName = "@CanDelete", Value = user.UserSecurity.CanDelete},
                new SqlParameter {ParameterName = "@CanEdit", Value = user.UserSecurity.CanEdit},
                new SqlParameter {ParameterName = "@IsEnabled", Value = user.UserSecurity.IsEnabled},
                new SqlParameter {ParameterName = "@CustomSecurity", Value = user.UserSecurity.GetProtectCustomSecurity()},
                new SqlParameter {ParameterName = "@ModifiedDate", Value = DateTime.UtcNow},
                new SqlParameter {ParameterName = "@ModifiedUsername", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@ModifiedLoggedUserName", Value = EnvironnementHelper.GetEnvironementUserName()},
                new SqlParameter {ParameterName = "@HasAccessRDM", Value = user.UserSecurity.HasAccessRDM},
                new SqlParameter {ParameterName = "@HasAccessWeb", Value = user.UserSecurity.HasAccessWeb},
                new SqlParameter {ParameterName = "@HasAccessWebLogin", Value = user.UserSecurity.HasAccessWebLogin},
                new SqlParameter {ParameterName = "@HasAccessLauncher", Value = user.UserSecurity.HasAccessLauncher},
                new SqlParameter {ParameterName = "@UPN", Value = user.UserSecurity.UPN ?? string.Empty},
                new SqlParameter {ParameterName = "@Name", Value = user.UserSecurity.Name},
                new SqlParameter {ParameterName = "@AuthenticationType", Value = user.UserSecurity.ServerUserType},
                new SqlParameter {ParameterName = "@LoginEmail", Value = StringUtils.IsNullOrEmptyTrim(user.UserSecurity.LoginEmail) ? DBNull.Value : user.UserSecurity.LoginEmail},
                new SqlParameter {ParameterName = "@Repositories", Value = user.UserSecurity.Repositories},
                new SqlParameter {ParameterName = "@ID", Value = user.UserAccount.ID}
            };

            ExecuteNonQuery("update dbo.UserSecurity set IsAdministrator = ?, CanAdd = ?, CanDelete = ?, CanEdit = ?, IsEnabled = ?, CustomSecurity = ?, ModifiedDate = ?, ModifiedUserName = ?, ModifiedLoggedUserName = ?, HasAccessRDM = ?, HasAccessWeb = ?, HasAccessWebLogin = ?, HasAccessLauncher = ?, UPN = ?, Name = ?, AuthenticationType = ?, LoginEmail = ?, Repositories = ? where ID = ?;", transaction, sqlParameters);
        }

        /// <summary>
        /// Runs on its own short-lived connection, outside any transaction in progress; any
        /// selected row means the account exists.
        /// </summary>
        private bool UserAccountExists(UserEntity user)
        {
            var query = new[]
            {
                new SqlParameter {ParameterName = "@ID", Value = user.UserAccount.ID}
            };

            using (var conn = GetOpenedSqlConnection())
            {
                var value = ExecuteScalar<object>("select 1 from dbo.UserAccount where ID = ?", conn, query);
                return value != null;
            }
        }

        private bool UserProfileExists(UserEntity user)
        {
            var query = new[]
            {
                new SqlParameter {ParameterName = "@ID", Value = user.UserProfile.ID}
            };

            using (var conn = GetOpenedSqlConnection())
            {
                var value = ExecuteScalar<object>("select 1 from dbo.UserProfile where ID = ?", conn, query);
                return value != null;
            }
        }

        private bool UserSecurityExists(UserEntity user)
        {
            var query = new[]
            {
                new SqlParameter {ParameterName = "@ID", Value = user.UserSecurity.ID}
            };

            using (var conn = GetOpenedSqlConnection())
            {
                var value = ExecuteScalar<object>("select 1 from dbo.UserSecurity where ID = ?", conn, query);
                return value != null;
            }
        }
    }
}
