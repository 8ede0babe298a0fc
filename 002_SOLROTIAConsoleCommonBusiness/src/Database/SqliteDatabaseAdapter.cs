/*
 * Implements the database adapter contract over a single SQLite file, turning each operation into
 * parameterized SQL against tables such as databaseinfo, appsettings, useraccount, usersecurity,
 * connections and logmessage. Most operations open a fresh connection through GetOpenedConnection
 * and dispose it before returning. Multi-row writes (app settings and user saves) share one
 * connection and one transaction, so they commit or roll back together. Failures mostly become
 * return values: Execute yields -1, GetScalarOrDefault yields the type default, and many public
 * methods log the exception and return false, null or an empty collection. A few query methods let
 * exceptions from GetDataTable reach the caller. Encrypted app settings and the console password
 * go through the encryption manager, using keys from the caller's EncryptionConfig.
 */
using Daldevel.Authenticode;
using Daldevel.Utils;
using SOLROTIA.SupportPackage;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// Keeps no connection open between calls. Its only state is the connection string, the
    /// database file path resolved from it, an optional logger and the lazily built schema updater.
    /// </summary>
    public sealed class SqliteDatabaseAdapter : IDatabaseAdapter
    {
        /// <summary>
        /// Backing field for SOLROTIAUpdater. It stays null until that property is first read;
        /// after that GetSchema, Update and RebuildIndexes all reuse the same instance.
        /// </summary>
        private Schema.SqliteSOLROTIADatabaseUpdater solrotiaUpdater;

        /// <summary>
        /// Construction fails fast: when SqliteClient.TryGetDatabaseFile cannot pull an acceptable
        /// file path out of the connection string, an ArgumentException is thrown, so no instance
        /// exists without a DatabaseFile. The logger is stored as given and may be null; LogError
        /// tolerates that.
        /// </summary>
        public SqliteDatabaseAdapter(string connectionString, Helper.Log.ILogger logger)
        {
            if (!SqliteClient.TryGetDatabaseFile(connectionString, out string databaseFile))
            {
                throw new ArgumentException("SQLite connection string must contain a protected absolute database file path.", nameof(connectionString));
            }

            this.ConnectionString = connectionString;
            this.DatabaseFile = databaseFile;
            this.Logger = logger;
        }

        public string ConnectionString { get; }

        public bool Contained => true;

        public string DatabaseFile { get; }

        /// <summary>
        /// Created on first read from the logger and connection string, then cached in the backing
        /// field so later schema and index work shares one updater.
        /// </summary>
        public Schema.SqliteSOLROTIADatabaseUpdater SOLROTIAUpdater => solrotiaUpdater ?? (solrotiaUpdater = new Schema.SqliteSOLROTIADatabaseUpdater(Logger, ConnectionString));

        public DatabaseEngine Engine => DatabaseEngine.Sqlite;

        public bool UseIntegratedSecurity => false;

        /// <summary>
        /// May be null. Every error path goes through LogError, which checks for null before
        /// logging.
        /// </summary>
        private Helper.Log.ILogger Logger { get; }

        /// <summary>
        /// Null title or message are stored as empty strings, and both enums are stored as their
        /// integer values. The return value of Execute is dropped, so a failed insert is only
        /// logged, never reported to the caller.
        /// </summary>
        public void AddLogMessage(string title, string message, Daldevel.RemoteDesktopManager.LogMessageCategory logMessageCategory, Daldevel.RemoteDesktopManager.LogMessageType logMessageType)
        {
            this.Execute(
                "INSERT INTO logmessage (message, title, category, messagetype) VALUES (@message, @title, @category, @messageType)",
                new SqliteParameter("@message", message ?? string.Empty),
                new SqliteParameter("@title", title ?? string.Empty),
                new SqliteParameter("@category", (int)logMessageCategory),
                new SqliteParameter("@messageType", (int)logMessageType));
        }

        /// <summary>
        /// Like LoginExists, SetSQLCompatibilityLevel and
        /// DisableAllUsersPrivateVaultCustomSecurity, this returns a fixed answer without touching
        /// the file.
        /// </summary>
        public bool CanAlterLoginUsers()
        {
            return false;
        }

        /// <summary>
        /// Valid here means only that the database file exists and a connection to it opens; no
        /// table or version is checked.
        /// </summary>
        public bool ConfigurationIsValid()
        {
            return this.TestConnection();
        }

        /// <summary>
        /// Creates an empty database file with WAL journaling. Tables are added later through the
        /// schema updater, not here.
        /// </summary>
        public bool CreateDatabase()
        {
            // Refuses to run when the path does not normalize, when the file already exists, or
            // when its parent directory is missing. An existing database is therefore never
            // reopened or overwritten by this call.
            if (!SqliteClient.TryNormalizeFilePath(this.DatabaseFile, out string databaseFile) || File.Exists(databaseFile) || !Directory.Exists(Path.GetDirectoryName(databaseFile)))
            {
                return false;
            }

            try
            {
                using var connection = this.GetOpenedConnection();
                // In SQLite, foreign_keys applies only to the connection that sets it, while WAL
                // journal mode is recorded in the file and stays in force for later connections.
                this.ExecuteNonQuery("PRAGMA foreign_keys = ON; PRAGMA journal_mode = WAL;", connection);
                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks only that the file is present. A file that is not a valid SQLite database still
        /// counts as existing; TestConnection is the check that actually opens it.
        /// </summary>
        public bool DatabaseExists()
        {
            return File.Exists(this.DatabaseFile);
        }

        /// <summary>
        /// Removes the database file and its side files. It returns false when the path does not
        /// normalize or when any deletion throws.
        /// </summary>
        public bool DeleteDatabase()
        {
            if (!SqliteClient.TryNormalizeFilePath(this.DatabaseFile, out string databaseFile))
            {
                return false;
            }

            try
            {
                using var connection = new SqliteConnection(this.ConnectionString);
                // Empties the connection pool for this connection string, so pooled connections
                // stop holding the files open before deletion. The connection object itself is
                // never opened.
                SqliteConnection.ClearPool(connection);
                this.DeleteIfExists(databaseFile);
                // The side files are those SQLite creates for rollback journals (-journal) and WAL
                // mode (-shm, -wal); missing ones are skipped. If one deletion throws, the later
                // ones are not attempted, files already removed stay removed, and the method
                // returns false.
                this.DeleteIfExists(databaseFile + "-journal");
                this.DeleteIfExists(databaseFile + "-shm");
                this.DeleteIfExists(databaseFile + "-wal");
                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true without deleting when the services table does not exist. Otherwise the
        /// result is true whenever Execute did not fail, including when no row matched, since 0
        /// rows gives 0 and only -1 means failure.
        /// </summary>
        public bool DeleteServiceById(Guid appId)
        {
            return !this.SupportsServicesStatus() || this.Execute("DELETE FROM services WHERE id = @id", new SqliteParameter("@id", appId.ToString())) >= 0;
        }

        public bool DeleteServicesByType(ServiceType serviceType)
        {
            return !this.SupportsServicesStatus() || this.Execute("DELETE FROM services WHERE servicetype = @serviceType", new SqliteParameter("@serviceType", (int)serviceType)) >= 0;
        }

        public bool DisableAllUsersPrivateVaultCustomSecurity()
        {
            return false;
        }

        /// <summary>
        /// Reads every row of appsettings and decrypts the encrypted values with TokenStorageKey. A
        /// null config or a missing file gives an empty list without querying.
        /// </summary>
        public IEnumerable<AppSetting> GetAppSettings(Daldevel.Server.EncryptionConfiguration.Models.EncryptionConfig encryptionConfig)
        {
            var appSettings = new List<AppSetting>();

            if (encryptionConfig == null || !this.DatabaseExists())
            {
                return appSettings;
            }

            try
            {
                foreach (System.Data.DataRow row in this.GetDataTable("SELECT name, value, encrypt FROM appsettings").Rows)
                {
                    // The encrypt column is treated as a number, and any nonzero value counts as
                    // encrypted; for example 1 gives true and 0 gives false.
                    var encrypt = Convert.ToInt32(row["encrypt"], CultureInfo.InvariantCulture) != 0;
                    // SQL NULL becomes a C# null rather than the string form of DBNull, so an
                    // unset value stays null both when passed to decryption and when returned as
                    // is.
                    var rawValue = row["value"] == DBNull.Value ? null : Convert.ToString(row["value"], CultureInfo.InvariantCulture);

                    appSettings.Add(new AppSetting
                    {
                        Name = Convert.ToString(row["name"], CultureInfo.InvariantCulture),
                        Encrypt = encrypt,
                        Value = encrypt ? Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.AdvancedDecrypt(rawValue, encryptionConfig.TokenStorageKey) : rawValue
                    });
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure are still returned. A decryption error on the
                // third row, for example, yields a list holding the first two settings.
                this.LogError(ex);
            }

            return appSettings;
        }

        public IEnumerable<AzureADJITCVEPotentialUser> GetAzureADJITCVEPotentialUsers()
        {
            return Array.Empty<AzureADJITCVEPotentialUser>();
        }

        /// <summary>
        /// Goes through GetScalarOrDefault, so a missing table, an empty databaseinfo or a NULL
        /// version all read as 0. GetVersion instead reports a query failure as -1.
        /// </summary>
        public int GetDatabaseVersion()
        {
            return this.GetScalarOrDefault<int>("SELECT databaseversion FROM databaseinfo LIMIT 1");
        }

        /// <summary>
        /// Loads the settings XML from the first databaseinfo row. Null comes back both when no
        /// settings are stored and when parsing fails.
        /// </summary>
        public Daldevel.RemoteDesktopManager.Business.DataSourceSettings GetDataSourceSettings()
        {
            try
            {
                var settings = this.GetScalarOrDefault<string>("SELECT settings FROM databaseinfo LIMIT 1");
                if (string.IsNullOrEmpty(settings))
                {
                    return null;
                }

                var root = XElement.Parse(settings);
                // The VaultTemplates child is dropped, when present, before the XML reaches
                // DataSourceSettings.FromXml, so the returned object is built without it.
                root.Element("VaultTemplates")?.Remove();
                return Daldevel.RemoteDesktopManager.Business.DataSourceSettings.FromXml(root.ToString());
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return null;
            }
        }

        /// <summary>
        /// There is no try block here, but GetScalarOrDefault already turns a missing user row or a
        /// failed query into a null string, which is handed to the serializer unchanged.
        /// </summary>
        public Daldevel.RemoteDesktopManager.Business.DataSourceUserSettings GetDataSourceUserSettings(Guid userId)
        {
            var settings = this.GetScalarOrDefault<string>("SELECT usersettings FROM useraccount WHERE id = @id", new SqliteParameter("@id", userId.ToString()));
            return Daldevel.RemoteDesktopManager.Managers.SerializationManager.LoadObjectFromString<Daldevel.RemoteDesktopManager.Business.DataSourceUserSettings>(settings, false);
        }

        /// <summary>
        /// Returns every domainconfiguration row converted by DomainConfigurationHelper, which
        /// receives the encryption config. A null config or any failure gives an empty array, so
        /// callers cannot tell "no domains" from "read failed" by the result.
        /// </summary>
        public IEnumerable<SOLROTIA.Console.Common.Business.Models.DomainConfigurationModel> GetDomains(Daldevel.Server.EncryptionConfiguration.Models.EncryptionConfig encryptionConfig)
        {
            if (encryptionConfig == null)
            {
                return Array.Empty<SOLROTIA.Console.Common.Business.Models.DomainConfigurationModel>();
            }

            try
            {
                var table = this.GetDataTable("SELECT * FROM domainconfiguration");
                var helper = new Helper.DomainConfigurationHelper(encryptionConfig);
                return helper.GetDomainConfigurationModelsFromRows(table.Rows.Cast<DataRow>()).ToArray();
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return Array.Empty<SOLROTIA.Console.Common.Business.Models.DomainConfigurationModel>();
            }
        }

        /// <summary>
        /// There are three outcomes: null for a null config or any read or decrypt failure, a
        /// PasswordDisabled entity when nothing is stored, and otherwise the decrypted entity.
        /// </summary>
        public Entities.ConsolePassword GetSOLROTIAConsolePassword(Daldevel.Server.EncryptionConfiguration.Models.EncryptionConfig config)
        {
            if (config == null)
            {
                return null;
            }

            try
            {
                var data = this.GetScalarOrDefault<string>("SELECT consoleinfo FROM databaseinfo LIMIT 1");
                if (string.IsNullOrEmpty(data))
                {
                    // An empty column means no password has been set. It is reported as a disabled
                    // state rather than null, so callers can tell it apart from a failure.
                    return new Entities.ConsolePassword { PasswordState = Entities.SOLROTIAConsolePasswordState.PasswordDisabled };
                }

                // Storage format: hex text of the encrypted, serialized ConsolePassword under
                // PasswordStorageKey. SetSOLROTIAConsolePassword writes it in the same order.
                return Daldevel.Utils.SerializationUtils.LoadObjectFromBytes<Entities.ConsolePassword>(
                    Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.AdvancedDecrypt(Daldevel.Utils.StringUtils.HexStringToByteArray(data), config.PasswordStorageKey),
                    true);
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return null;
            }
        }

        /// <summary>
        /// Finds connections held in personal user vaults and tags each one with its owning user.
        /// Only rows whose data does not contain an XML declaration are considered. Any failure
        /// gives an empty array.
        /// </summary>
        public IEnumerable<Business.Database.Connection.Model.SimpleConnectionData> GetEncryptedUserVaultsConnections()
        {
            try
            {
                // Maps a vault id to the user who owns it. Each user contributes two keys, their
                // own id and their user settings vault id, and both point to the same user. When
                // ids repeat, the indexer assignment lets the later row win instead of throwing.
                var userVaultIds = new Dictionary<Guid, Guid>();
                foreach (DataRow row in this.GetDataTable("SELECT id FROM usersecurity WHERE usertype = 0").Rows)
                {
                    var userId = Daldevel.RemoteDesktopManager.Business.DataRowHelper.GetStringField(row, "id").ToGuid();
                    // An id that is missing or does not parse to a GUID comes back as Guid.Empty
                    // and is skipped, so Empty never becomes a vault key.
                    if (userId == Guid.Empty)
                    {
                        continue;
                    }

                    userVaultIds[userId] = userId;
                    userVaultIds[Daldevel.RemoteDesktopManager.Business.UserSettingsVaultIds.GetUserSettingsVaultId(userId)] = userId;
                }

                var encryptedConnections = new List<Business.Database.Connection.Model.SimpleConnectionData>();
                // The LIKE test keeps only rows whose data text lacks '<?xml' anywhere; rows with
                // data that starts with an XML declaration are left out.
                var query = "SELECT c.id, c.repositoryid, c.data, c.connectiontype FROM connections c WHERE c.data NOT LIKE '%<?xml%'";
                foreach (DataRow row in this.GetDataTable(query).Rows)
                {
                    var connectionData = Business.Database.Connection.Model.SimpleConnectionData.InitFromDataRow(row);
                    // Connections in shared repositories have no entry in the map and are dropped.
                    // For example, a connection whose repository id equals user U's settings vault
                    // id is returned with OwnerUserId set to U.
                    if (userVaultIds.TryGetValue(connectionData.RepositoryID, out var userId))
                    {
                        connectionData.OwnerUserId = userId;
                        encryptedConnections.Add(connectionData);
                    }
                }

                return encryptedConnections;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return Array.Empty<Business.Database.Connection.Model.SimpleConnectionData>();
            }
        }

        /// <summary>
        /// Newest-first log rows, optionally limited to those on or after filter.FromDate. limit is
        /// passed straight to SQLite, where a negative LIMIT means no upper bound.
        /// </summary>
        public Entities.Log.LogMessage[] GetLatestServerLogs(Entities.Log.LogFilter filter, int limit)
        {
            try
            {
                var sql = "SELECT * FROM logmessage";
                var parameters = Array.Empty<SqliteParameter>();
                // Without a FromDate the query has no WHERE clause and only ORDER BY and LIMIT are
                // appended.
                if (filter?.FromDate != null)
                {
                    // The date is sent as round-trip ("O") text, and SQLite's datetime() rewrites
                    // it into SQLite's own date-time text before it is compared with creationdate.
                    sql += " WHERE creationdate >= datetime(@fromDate)";
                    parameters = new[]
                    {
                        new SqliteParameter("@fromDate", filter.FromDate.Value.ToString("O", CultureInfo.InvariantCulture))
                    };
                }

                sql += " ORDER BY creationdate DESC LIMIT @limit";
                // @limit is appended after the optional @fromDate, so the parameter list always
                // matches the SQL built above, with one or two parameters.
                parameters = parameters.Concat(new[] { new SqliteParameter("@limit", limit) }).ToArray();

                // Each row becomes a LogMessage, converted to local time only when the filter asks
                // for LocalTime dates.
                return this.GetDataTable(sql, parameters).Rows
                    .Cast<DataRow>()
                    .Select(row => Entities.Log.LogMessage.FromDataRow(row, filter.DateKind == Daldevel.RemoteDesktopManager.ConnectionLogGridDateKind.LocalTime))
                    .ToArray();
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return Array.Empty<Entities.Log.LogMessage>();
            }
        }

        /// <summary>
        /// No try block: a failed query throws to the caller instead of returning an empty list. A
        /// repository matches when its settings text contains a SecurityProviderSettings element
        /// tag.
        /// </summary>
        public IEnumerable<string> GetNamesFromRepositoriesWithSecurityProviders()
        {
            return this.GetDataTable(@"SELECT name FROM repository WHERE repositorysettings IS NOT NULL AND repositorysettings LIKE '%<SecurityProviderSettings>%'")
                .Rows
                .Cast<DataRow>()
                .Select(row => Daldevel.RemoteDesktopManager.Business.DataRowHelper.GetStringField(row, "name"))
                .ToArray();
        }

        /// <summary>
        /// Returns the licenses column of the first databaseinfo row as stored. A missing row or a
        /// failed query gives null.
        /// </summary>
        public string GetObfuscatedLicenses()
        {
            return this.GetScalarOrDefault<string>("SELECT licenses FROM databaseinfo LIMIT 1");
        }

        public IEnumerable<ProviderPriviledgeSet> GetProviderPriviledgeSetWithAllGroups()
        {
            return Array.Empty<ProviderPriviledgeSet>();
        }

        /// <summary>
        /// Delegates to SchemaManager together with the cached updater and the caller's paths and
        /// version strings.
        /// </summary>
        public string GetSchema(string consoleVersion, string instanceName, string instanceVersion, string databaseScriptsPath)
        {
            return Schema.SchemaManager.GetSchema(this.Logger, this.SOLROTIAUpdater, databaseScriptsPath, consoleVersion, instanceName, instanceVersion, false);
        }

        /// <summary>
        /// Returns every log row, newest first. The filter is consulted only for its date kind, and
        /// its FromDate is not applied here, unlike in GetLatestServerLogs.
        /// </summary>
        public Entities.Log.LogMessage[] GetServerLogs(Entities.Log.LogFilter filter)
        {
            try
            {
                return this.GetDataTable("SELECT * FROM logmessage ORDER BY creationdate DESC")
                    .Rows
                    .Cast<DataRow>()
                    .Select(row => Entities.Log.LogMessage.FromDataRow(row, filter.DateKind == Daldevel.RemoteDesktopManager.ConnectionLogGridDateKind.LocalTime))
                    .ToArray();
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return Array.Empty<Entities.Log.LogMessage>();
            }
        }

        public byte GetSQLCompatibilityLevel()
        {
            return 0;
        }

        /// <summary>
        /// Collects users whose connection overrides are stored on the account, then adds users
        /// whose settings vault holds UserOverride connections. Queries are not wrapped, so
        /// failures throw to the caller.
        /// </summary>
        public IEnumerable<SOLROTIA.Console.Common.Business.Database.User.UserSpecificSettings> GetUsersWithUserSpecificSettings()
        {
            var users = this.GetDataTable("SELECT id, connectionoverridessafe FROM useraccount WHERE connectionoverridessafe IS NOT NULL")
                .Rows
                .Cast<DataRow>()
                .Select(SOLROTIA.Console.Common.Business.Database.User.UserSpecificSettings.InitFromDataRow)
                .ToList();

            // Ids already collected from the first query. The loop below checks against them so no
            // user appears twice.
            var usersWithSettings = users.Select(user => user.Id).ToHashSet();
            // Holds the repository ids that contain at least one UserOverride connection. An id
            // that does not parse becomes Guid.Empty in this set.
            var userVaultsWithConnections = this.GetDataTable("SELECT DISTINCT repositoryid FROM connections WHERE connectionsubtype = 'UserOverride'")
                .Rows
                .Cast<DataRow>()
                .Select(row => Daldevel.RemoteDesktopManager.Business.DataRowHelper.GetStringField(row, "repositoryid").ToGuid())
                .ToHashSet();

            // When no vault holds override connections the full useraccount scan is skipped,
            // because no user could qualify.
            if (userVaultsWithConnections.Count > 0)
            {
                foreach (DataRow row in this.GetDataTable("SELECT id FROM useraccount").Rows)
                {
                    var userId = Daldevel.RemoteDesktopManager.Business.DataRowHelper.GetStringField(row, "id").ToGuid();
                    // A user qualifies only if their id is valid, they were not found by the first
                    // query, and their derived settings vault id is among the repositories found
                    // above.
                    if (userId != Guid.Empty && !usersWithSettings.Contains(userId) && userVaultsWithConnections.Contains(Daldevel.RemoteDesktopManager.Business.UserSettingsVaultIds.GetUserSettingsVaultId(userId)))
                    {
                        // These users are added with null settings. Their overrides live only as
                        // vault connections, not in the account column.
                        users.Add(new SOLROTIA.Console.Common.Business.Database.User.UserSpecificSettings { Id = userId, ObfuscatedUserSpecificSettings = null });
                    }
                }
            }

            return users;
        }

        /// <summary>
        /// Returns -1 when the connection or the query fails, for example when databaseinfo does
        /// not exist. A table with no rows or a NULL version gives 0, because COALESCE covers NULL
        /// and ExecuteScalar maps a missing row to the default.
        /// </summary>
        public int GetVersion()
        {
            try
            {
                using var connection = this.GetOpenedConnection();
                return this.ExecuteScalar<int>("SELECT COALESCE(databaseversion, 0) FROM databaseinfo LIMIT 1", connection, null);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// True only when at least one encrypted setting exists; plain settings alone give false.
        /// Any query failure also gives false.
        /// </summary>
        public bool HasAppSettings()
        {
            return this.Exists("SELECT 1 FROM appsettings WHERE encrypt = 1 LIMIT 1");
        }

        public bool HasDataSourceSettings()
        {
            return this.Exists("SELECT 1 FROM databaseinfo WHERE settings IS NOT NULL LIMIT 1");
        }

        /// <summary>
        /// Since GetVersion returns -1 only on failure, this is true whenever the version query
        /// could run, even if the stored version is 0.
        /// </summary>
        public bool HasVersionNumber()
        {
            return this.GetVersion() >= 0;
        }

        /// <summary>
        /// Reports success without doing anything; table creation happens through the schema
        /// updater.
        /// </summary>
        public bool InitializeDatabaseSchema()
        {
            return true;
        }

        /// <summary>
        /// Builds a fresh DataSourceSettings with defaults applied, then stores it with new random
        /// cache ids. The settings are serialized through SerializationManager, while
        /// SaveDataSourceSettings serializes with ToXml in Local mode.
        /// </summary>
        public bool InitializeDataSourceSettings()
        {
            try
            {
                var settings = new Daldevel.RemoteDesktopManager.Business.DataSourceSettings();
                this.ApplyDefaultSettings(settings);

                // The UPDATE has no WHERE clause, so it rewrites every databaseinfo row. When the
                // table is empty nothing is written, yet Execute returns 0 and the method still
                // reports true.
                return this.Execute(
                    "UPDATE databaseinfo SET settings = @settings, datasourcesettingmodifiedloggedusername = @loggedUser, datasourcesettingmodifiedusername = @user, connectioncacheid = @connectionCacheId, intelligentcacheid = @intelligentCacheId",
                    new SqliteParameter("@settings", Daldevel.RemoteDesktopManager.Managers.SerializationManager.SaveObjectToString(settings)),
                    new SqliteParameter("@loggedUser", Helper.EnvironnementHelper.GetEnvironementUserName()),
                    new SqliteParameter("@user", Helper.EnvironnementHelper.GetEnvironementUserName()),
                    new SqliteParameter("@connectionCacheId", Guid.NewGuid().ToString()),
                    new SqliteParameter("@intelligentCacheId", Guid.NewGuid().ToString())) >= 0;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a gateway row with fixed literal values for expiration minutes, health check
        /// interval, default flag and forced IP address. Any exception, such as a constraint
        /// violation from a duplicate id, makes Execute return -1 and this method false.
        /// </summary>
        public bool InsertDaldevelGateway(Guid gatewayId, string serverName, string serverDescription, string apiListener, int rdpPort)
        {
            return this.Execute(
                "INSERT INTO daldevelgateway (id, name, description, apilistener, rdpport, expirationminutes, healthcheckinterval, isdefault, forceipaddress, timesynced) VALUES (@id, @name, @description, @apiListener, @rdpPort, 5, 60, 0, 0, @timeSynced)",
                new SqliteParameter("@id", gatewayId.ToString()),
                new SqliteParameter("@name", serverName),
                new SqliteParameter("@description", serverDescription),
                new SqliteParameter("@apiListener", apiListener),
                new SqliteParameter("@rdpPort", rdpPort),
                new SqliteParameter("@timeSynced", DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture))) >= 0;
        }

        /// <summary>
        /// Here ownership reduces to the file existing and opening. TestConnection repeats the
        /// existence check before it opens.
        /// </summary>
        public bool IsDbOwner()
        {
            return this.DatabaseExists() && this.TestConnection();
        }

        public bool LoginExists(string userName)
        {
            return false;
        }

        /// <summary>
        /// Moves every token expiration that lies in the future back to now, ending those sessions.
        /// The same timestamp text is both the new value and the comparison bound, and the
        /// comparison is between the stored text values.
        /// </summary>
        public void LogOffAllUsers()
        {
            this.Execute(
                "UPDATE loginhistory SET tokenexpirationdate = @expirationDate WHERE tokenexpirationdate > @expirationDate",
                new SqliteParameter("@expirationDate", DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture)));
        }

        public Task RebuildIndexes(IProgress<Daldevel.RemoteDesktopManager.Business.DataSources.IndexesRebuildProgress> progress, CancellationToken cancellationToken = default)
        {
            // Index rebuilds go through the shared updater, which reuses the lazily created
            // SOLROTIAUpdater.
            var updater = new Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater(this.SOLROTIAUpdater, true);
            return updater.RebuildIndexes(progress, cancellationToken);
        }

        /// <summary>
        /// Upserts the given settings in one transaction, encrypting those marked Encrypt with
        /// TokenStorageKey. A null or empty input commits an empty transaction and returns true.
        /// </summary>
        public bool SaveAppSettings(IEnumerable<AppSetting> appSettings, Daldevel.Server.EncryptionConfiguration.Models.EncryptionConfig config)
        {
            try
            {
                var settingsToSave = appSettings?.ToList() ?? new List<AppSetting>();
                // Whenever anything is saved, a setting named AppSettingVersionId is added with a
                // new GUID, so every non-empty save changes that row too. It is not encrypted
                // because Encrypt keeps its default.
                if (settingsToSave.Count > 0)
                {
                    settingsToSave.Add(new AppSetting
                    {
                        Name = "AppSettingVersionId",
                        Value = Guid.NewGuid().ToString()
                    });
                }

                using var connection = this.GetOpenedConnection();
                // Both the connection and the transaction are disposed on exit. If an exception
                // skips Commit, disposing the transaction rolls back every row written so far, and
                // the method returns false.
                using var transaction = connection.BeginTransaction();
                foreach (var appSetting in settingsToSave)
                {
                    string valueToSave = appSetting.Value?.ToString();
                    if (appSetting.Encrypt)
                    {
                        // A null value is stored as an empty string, not encrypted. A null config
                        // with an encrypted setting throws here, which rolls back the whole batch.
                        valueToSave = valueToSave == null ? string.Empty : Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.AdvancedEncrypt(valueToSave, config.TokenStorageKey);
                    }

                    var now = DateTime.UtcNow;
                    // Upserts by name. On conflict only value, encrypt and the modified columns
                    // change, so creation date and creator keep the values from the first insert.
                    this.ExecuteNonQuery(
                        "INSERT INTO appsettings (name, value, encrypt, creationdate, createdbyusername, createdbyloggedusername, modifieddate, modifiedusername, modifiedloggedusername) VALUES (@name, @value, @encrypt, @creationDate, @createdByUsername, @createdByLoggedUsername, @modifiedDate, @modifiedUsername, @modifiedLoggedUsername) ON CONFLICT(name) DO UPDATE SET value = excluded.value, encrypt = excluded.encrypt, modifieddate = excluded.modifieddate, modifiedusername = excluded.modifiedusername, modifiedloggedusername = excluded.modifiedloggedusername",
                        connection,
                        transaction,
                        new SqliteParameter("@name", appSetting.Name),
                        new SqliteParameter("@value", valueToSave ?? (object)DBNull.Value),
                        new SqliteParameter("@encrypt", Convert.ToInt32(appSetting.Encrypt)),
                        new SqliteParameter("@creationDate", now.ToString("O", CultureInfo.InvariantCulture)),
                        new SqliteParameter("@createdByUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                        new SqliteParameter("@createdByLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                        new SqliteParameter("@modifiedDate", now.ToString("O", CultureInfo.InvariantCulture)),
                        new SqliteParameter("@modifiedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                        new SqliteParameter("@modifiedLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()));
                }

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Overwrites the data text of one connection. A missing id updates no rows, and failures
        /// are only logged, since the Execute result is not returned.
        /// </summary>
        public void SaveConnectionData(Guid connectionId, string data)
        {
            this.Execute("UPDATE connections SET data = @data WHERE id = @id", new SqliteParameter("@data", data), new SqliteParameter("@id", connectionId.ToString()));
        }

        /// <summary>
        /// A null value clears the column to NULL. Every databaseinfo row is updated, since there
        /// is no WHERE clause.
        /// </summary>
        public bool SaveLicenses(string valueToSave)
        {
            return this.Execute("UPDATE databaseinfo SET licenses = @licenses", new SqliteParameter("@licenses", valueToSave ?? (object)DBNull.Value)) >= 0;
        }

        /// <summary>
        /// Writes the account, security and profile rows in one transaction, so either all three
        /// change or, on any exception, none do.
        /// </summary>
        public bool SaveUserInfo(Daldevel.RemoteDesktopManager.Business.Entities.UserEntity user, string password)
        {
            try
            {
                using var connection = this.GetOpenedConnection();
                using var transaction = connection.BeginTransaction();

                // Existence is checked on the same connection and transaction before the upsert.
                // This decides whether a password hash is written.
                var isNew = !this.Exists(connection, transaction, "SELECT 1 FROM useraccount WHERE id = @id LIMIT 1", new SqliteParameter("@id", user.UserAccount.ID.ToString()));
                // The order puts the account row first, then security, then profile; security and
                // account share the account id as their key.
                this.UpsertUserAccount(connection, transaction, user, isNew, password);
                this.UpsertUserSecurity(connection, transaction, user);
                this.UpsertUserProfile(connection, transaction, user);

                transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Stores the override data together with a cache id made from a 32-bit hash of that data
        /// as text. Null data stores NULL in both columns. Failures are only logged.
        /// </summary>
        public void SaveUserSpecificSettings(Guid userId, Daldevel.RemoteDesktopManager.Business.Entities.ConnectionOverrideInfoEntity connectionOverride)
        {
            this.Execute(
                "UPDATE useraccount SET connectionoverrides = @overrides, connectionoverridescacheid = @cacheId, modifieddate = @modifiedDate, modifiedusername = @modifiedUsername, modifiedloggedusername = @modifiedLoggedUsername WHERE id = @id",
                new SqliteParameter("@overrides", connectionOverride.Data ?? (object)DBNull.Value),
                new SqliteParameter("@cacheId", connectionOverride.Data != null ? Daldevel.Utils.StringUtils.GetHashCode32(connectionOverride.Data).ToString() : DBNull.Value),
                new SqliteParameter("@modifiedDate", DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture)),
                new SqliteParameter("@modifiedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@modifiedLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@id", userId.ToString()));
        }

        public bool SetSOLROTIAConsolePassword(Entities.ConsolePassword solrotiaConsolePassword, Daldevel.Server.EncryptionConfiguration.Models.EncryptionConfig config)
        {
            try
            {
                // Serializes, then encrypts, then hex-encodes. This is the reverse of the steps in
                // GetSOLROTIAConsolePassword.
                var data = Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.AdvancedEncrypt(
                    Daldevel.Utils.SerializationUtils.SaveObjectToBytes(solrotiaConsolePassword),
                    config.PasswordStorageKey);

                // Every databaseinfo row is updated. A null config or entity throws before this
                // and is caught, so the method gives false; an Execute failure also gives false.
                return this.Execute(
                    "UPDATE databaseinfo SET consoleinfo = @consoleInfo",
                    new SqliteParameter("@consoleInfo", Daldevel.Utils.StringUtils.ByteArrayToHexString(data))) >= 0;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        public bool SetSQLCompatibilityLevel(byte newCompatibilityLevel)
        {
            return false;
        }

        /// <summary>
        /// Grants user vault access on the first user template only, then saves the whole settings
        /// object. It returns false when the settings cannot be read or no template exists.
        /// </summary>
        public bool SetUserTemplateAllowUserVault()
        {
            try
            {
                var settings = this.GetDataSourceSettings();
                if (settings?.UserTemplates == null || settings.UserTemplates.Count == 0)
                {
                    return false;
                }

                settings.UserTemplates[0].CustomSecurity.HasUserVaultAccess = Daldevel.RemoteDesktopManager.TriStateBoolean.True;
                return this.SaveDataSourceSettings(settings);
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Success means the file exists and a connection opens; no statement is run. An open
        /// failure is logged and returns false.
        /// </summary>
        public bool TestConnection()
        {
            if (!this.DatabaseExists())
            {
                return false;
            }

            try
            {
                using var connection = this.GetOpenedConnection();
                return true;
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// When the file exists this behaves like TestConnection. Otherwise it checks that the
        /// database directory accepts a new file, which CreateDatabase will need.
        /// </summary>
        public bool TestServerConnection()
        {
            if (this.DatabaseExists())
            {
                return this.TestConnection();
            }

            try
            {
                var databaseDirectory = Path.GetDirectoryName(this.DatabaseFile);
                if (!Directory.Exists(databaseDirectory))
                {
                    return false;
                }

                // A random GUID in N format (32 hex digits, no dashes) makes a name clash with an
                // existing file unlikely, and CreateNew makes any clash throw instead of
                // overwriting.
                var probePath = Path.Combine(databaseDirectory, $".brarovan-sqlite-{Guid.NewGuid():N}.probe");
                // DeleteOnClose removes the probe as soon as the stream is disposed at the end of
                // the using block, so a successful check leaves no file behind.
                using (new FileStream(probePath, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the schema upgrade from scripts at path, through the cached updater.
        /// </summary>
        public bool Update(string path)
        {
            var manager = new Schema.SchemaManager(this.Logger, this.SOLROTIAUpdater);
            return manager.Upgrade(path);
        }

        /// <summary>
        /// Records this machine's service status keyed by appId. An empty id or a missing services
        /// table returns true without writing.
        /// </summary>
        public bool UpsertService(Guid appId, ServiceType serviceType, Status status)
        {
            if (appId == Guid.Empty || !this.SupportsServicesStatus())
            {
                return true;
            }

            // On conflict the name column is not updated, so it keeps the machine name from the
            // first insert while type, status and health-check time are refreshed.
            return this.Execute(
                "INSERT INTO services (id, name, servicetype, status, healthchecked, message) VALUES (@id, @name, @serviceType, @status, @healthChecked, NULL) ON CONFLICT(id) DO UPDATE SET servicetype = excluded.servicetype, status = excluded.status, healthchecked = excluded.healthchecked",
                new SqliteParameter("@id", appId.ToString()),
                new SqliteParameter("@name", Environment.MachineName),
                new SqliteParameter("@serviceType", (int)serviceType),
                new SqliteParameter("@status", (int)status),
                new SqliteParameter("@healthChecked", DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture))) >= 0;
        }

        /// <summary>
        /// Matches only rows with usertype 0 and an exact name. Query failure reads as false, the
        /// same answer as "no such user".
        /// </summary>
        public bool UserExist(string userUsername)
        {
            return this.Exists("SELECT 1 FROM usersecurity WHERE name = @name AND usertype = 0 LIMIT 1", new SqliteParameter("@name", userUsername));
        }

        /// <summary>
        /// Joins first and last name with one space, skipping an empty part. For example "Ann" and
        /// "Lee" give "Ann Lee", "Ann" with an empty last name gives "Ann", and two empty parts
        /// return the last name as is, which may be null.
        /// </summary>
        private static string GetFullName(Daldevel.RemoteDesktopManager.Business.Entities.UserEntity user)
        {
            if (string.IsNullOrEmpty(user.UserProfile.FirstName))
            {
                return user.UserProfile.LastName;
            }

            return string.IsNullOrEmpty(user.UserProfile.LastName)
                ? user.UserProfile.FirstName
                : user.UserProfile.FirstName + " " + user.UserProfile.LastName;
        }

        /// <summary>
        /// Fills new settings with a new DBID, copies several flags from CreateDatabaseSettings
        /// defaults, and imposes a fixed custom password policy.
        /// </summary>
        private void ApplyDefaultSettings(Daldevel.RemoteDesktopManager.Business.DataSourceSettings settings)
        {
            // The DBID is a new GUID in upper case, so each initialization gives the database a
            // new identity.
            settings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();

            var defaultSettings = new Daldevel.RemoteDesktopManager.Business.CreateDatabaseSettings();
            // AllowSubConnection is changed only when the defaults forbid it; otherwise the value
            // set by the DataSourceSettings constructor is kept.
            if (!defaultSettings.AllowSubConnection)
            {
                settings.AllowSubConnection = Daldevel.RemoteDesktopManager.DefaultBoolean.False;
            }

            settings.AllowVirtualGroups = defaultSettings.AllowVirtualGroups;
            settings.AllowLocalPasswordTemplates = defaultSettings.AllowLocalPasswordTemplates;
            settings.AllowLocalTemplates = defaultSettings.AllowLocalTemplates;
            settings.IsLockedDownByDefault = defaultSettings.IsLockedDownByDefault;
            // Users must follow the custom template: at least 8 characters, with at least one
            // lowercase letter, one uppercase letter, one digit and one symbol.
            settings.CustomUserPasswordTemplateUsage = Daldevel.RemoteDesktopManager.PasswordComplexityTemplateUsage.MustUseCustom;
            settings.CustomUserPasswordMinimumLength = 8;
            settings.CustomUserPasswordMinimumLowercase = 1;
            settings.CustomUserPasswordMinimumUppercase = 1;
            settings.CustomUserPasswordMinimumNumeric = 1;
            settings.CustomUserPasswordMinimumSymbols = 1;

            if (defaultSettings.EnablePwnedCheckByDefault)
            {
                settings.PasswordPwnedUsage = Daldevel.RemoteDesktopManager.PasswordPwnedUsage.EnableForAll;
            }
        }

        /// <summary>
        /// Builds a command bound to the given connection and optional transaction. A null
        /// parameter array counts as empty.
        /// </summary>
        private SqliteCommand CreateCommand(string sql, SqliteConnection connection, SqliteTransaction transaction, params SqliteParameter[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            foreach (var parameter in parameters ?? Array.Empty<SqliteParameter>())
            {
                // Microsoft.Data.Sqlite rejects a parameter whose Value is null when the command
                // runs, so null becomes DBNull, which binds as SQL NULL. The caller's parameter
                // objects are changed in place.
                if (parameter.Value == null)
                {
                    parameter.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter);
            }

            return command;
        }

        private void DeleteIfExists(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Runs one statement on its own connection, outside any transaction. It returns the
        /// affected row count, or -1 after logging any failure, which is why callers test for
        /// success with &gt;= 0.
        /// </summary>
        private int Execute(string sql, params SqliteParameter[] parameters)
        {
            try
            {
                using var connection = this.GetOpenedConnection();
                return this.ExecuteNonQuery(sql, connection, null, parameters);
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Runs one statement on a connection the caller owns and disposes. Exceptions propagate,
        /// so the surrounding transaction code can roll back.
        /// </summary>
        private int ExecuteNonQuery(string sql, SqliteConnection connection, SqliteTransaction transaction = null, params SqliteParameter[] parameters)
        {
            using var command = this.CreateCommand(sql, connection, transaction, parameters);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row converted to T. No row or SQL NULL gives
        /// default(T), and exceptions propagate to the caller.
        /// </summary>
        private T ExecuteScalar<T>(string sql, SqliteConnection connection, SqliteTransaction transaction, params SqliteParameter[] parameters)
        {
            using var command = this.CreateCommand(sql, connection, transaction, parameters);
            var result = command.ExecuteScalar();
            if (result == null || result == DBNull.Value)
            {
                return default;
            }

            // A value already of type T is returned unchanged. With T as object, any non-null
            // value passes here.
            if (result is T value)
            {
                return value;
            }

            // Other values are converted with the invariant culture, using the underlying type
            // when T is nullable. For example, SQLite integers arrive as long, so 42L becomes int
            // 42 for T int. A value out of range for T throws.
            var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(result, targetType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Own-connection variant. Any failure, such as a missing table, reads as false.
        /// </summary>
        private bool Exists(string sql, params SqliteParameter[] parameters)
        {
            try
            {
                using var connection = this.GetOpenedConnection();
                return this.Exists(connection, null, sql, parameters);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when the query returns a row whose first column is not NULL; no row or a NULL value
        /// both give false.
        /// </summary>
        private bool Exists(SqliteConnection connection, SqliteTransaction transaction, string sql, params SqliteParameter[] parameters)
        {
            return this.ExecuteScalar<object>(sql, connection, transaction, parameters) != null;
        }

        /// <summary>
        /// Loads all rows into memory before the connection closes, so the table stays usable
        /// afterward. Errors are not caught here.
        /// </summary>
        private DataTable GetDataTable(string sql, params SqliteParameter[] parameters)
        {
            using var connection = this.GetOpenedConnection();
            using var command = this.CreateCommand(sql, connection, null, parameters);
            using var reader = command.ExecuteReader();
            var dataTable = new DataTable();
            dataTable.Load(reader);
            return dataTable;
        }

        /// <summary>
        /// Each call makes and opens a new connection that the caller must dispose. A failed Open
        /// throws to the caller.
        /// </summary>
        private SqliteConnection GetOpenedConnection()
        {
            var connection = new SqliteConnection(this.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Own-connection scalar read that turns any failure into default(T), for example 0 for int
        /// and null for string, without logging.
        /// </summary>
        private T GetScalarOrDefault<T>(string sql, params SqliteParameter[] parameters)
        {
            try
            {
                using var connection = this.GetOpenedConnection();
                return this.ExecuteScalar<T>(sql, connection, null, parameters);
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// Does nothing when no logger was supplied.
        /// </summary>
        private void LogError(Exception exception)
        {
            this.Logger?.LogError(exception);
        }

        /// <summary>
        /// Writes settings serialized with ToXml in Local mode to every databaseinfo row, and
        /// replaces both cache id columns with new GUIDs on every save. It is true unless Execute
        /// failed.
        /// </summary>
        public bool SaveDataSourceSettings(Daldevel.RemoteDesktopManager.Business.DataSourceSettings settings)
        {
            return this.Execute(
                "UPDATE databaseinfo SET settings = @settings, datasourcesettingmodifiedloggedusername = @loggedUser, datasourcesettingmodifiedusername = @user, connectioncacheid = @connectionCacheId, intelligentcacheid = @intelligentCacheId",
                new SqliteParameter("@settings", settings.ToXml(Daldevel.RemoteDesktopManager.SerializationMode.Local)),
                new SqliteParameter("@loggedUser", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@user", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@connectionCacheId", Guid.NewGuid().ToString()),
                new SqliteParameter("@intelligentCacheId", Guid.NewGuid().ToString())) >= 0;
        }

        /// <summary>
        /// Looks for a table named services in sqlite_master. It opens its own connection each
        /// time, and any failure reads as false.
        /// </summary>
        private bool SupportsServicesStatus()
        {
            return this.Exists("SELECT 1 FROM sqlite_master WHERE type = 'table' AND name = 'services' LIMIT 1");
        }

        /// <summary>
        /// Upserts the account row keyed by the account id. The password hash is supplied only for
        /// new users.
        /// </summary>
        private void UpsertUserAccount(SqliteConnection connection, SqliteTransaction transaction, Daldevel.RemoteDesktopManager.Business.Entities.UserEntity user, bool isNew, string password)
        {
            var now = DateTime.UtcNow;
            // On conflict, password, passwordformat, the creation columns and
            // usermustchangepasswordatnextlogon are left out of the update, so the DBNull password
            // passed for an existing user is never written over the stored hash.
            this.ExecuteNonQuery(
                "INSERT INTO useraccount (id, fullname, istemplate, email, data, password, passwordformat, creationdate, createdbyusername, createdbyloggedusername, modifieddate, modifiedusername, modifiedloggedusername, usermustchangepasswordatnextlogon) VALUES (@id, @fullName, @isTemplate, @email, @data, @password, @passwordFormat, @creationDate, @createdByUsername, @createdByLoggedUsername, @modifiedDate, @modifiedUsername, @modifiedLoggedUsername, @mustChangePassword) ON CONFLICT(id) DO UPDATE SET fullname = excluded.fullname, istemplate = excluded.istemplate, email = excluded.email, data = excluded.data, modifieddate = excluded.modifieddate, modifiedusername = excluded.modifiedusername, modifiedloggedusername = excluded.modifiedloggedusername",
                connection,
                transaction,
                new SqliteParameter("@id", user.UserAccount.ID.ToString()),
                new SqliteParameter("@fullName", GetFullName(user)),
                new SqliteParameter("@isTemplate", Convert.ToInt32(user.UserAccount.IsTemplate)),
                new SqliteParameter("@email", user.UserAccount.Email ?? (object)DBNull.Value),
                new SqliteParameter("@data", user.GetMetaData().ToXml()),
                new SqliteParameter("@password", isNew ? Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.HashPassword(password) : DBNull.Value),
                new SqliteParameter("@passwordFormat", 1),
                new SqliteParameter("@creationDate", now.ToString("O", CultureInfo.InvariantCulture)),
                new SqliteParameter("@createdByUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@createdByLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@modifiedDate", now.ToString("O", CultureInfo.InvariantCulture)),
                new SqliteParameter("@modifiedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@modifiedLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@mustChangePassword", Convert.ToInt32(user.UserAccount.UserMustChangePasswordAtNextLogon)));
        }

        /// <summary>
        /// Upserts the profile row keyed by the profile id, not the account id. On conflict userid,
        /// name and creationdate keep their inserted values, and each optional field may be cleared
        /// to NULL.
        /// </summary>
        private void UpsertUserProfile(SqliteConnection connection, SqliteTransaction transaction, Daldevel.RemoteDesktopManager.Business.Entities.UserEntity user)
        {
            this.ExecuteNonQuery(
                "INSERT INTO userprofile (id, userid, name, firstname, lastname, companyname, phone, fax, state, address, countrycode, countryname, gravataremail, creationdate, culture, workphone, cellphone, jobtitle, department) VALUES (@id, @userId, @name, @firstName, @lastName, @companyName, @phone, @fax, @state, @address, @countryCode, @countryName, @gravatarEmail, @creationDate, @culture, @workPhone, @cellPhone, @jobTitle, @department) ON CONFLICT(id) DO UPDATE SET firstname = excluded.firstname, lastname = excluded.lastname, companyname = excluded.companyname, phone = excluded.phone, fax = excluded.fax, state = excluded.state, address = excluded.address, countrycode = excluded.countrycode, countryname = excluded.countryname, gravataremail = excluded.gravataremail, culture = excluded.culture, workphone = excluded.workphone, cellphone = excluded.cellphone, jobtitle = excluded.jobtitle, department = excluded.department",
                connection,
                transaction,
                new SqliteParameter("@id", user.UserProfile.ID.ToString()),
                new SqliteParameter("@userId", user.UserProfile.UserID.ToString()),
                new SqliteParameter("@name", user.UserSecurity.Name),
                new SqliteParameter("@firstName", user.UserProfile.FirstName ?? (object)DBNull.Value),
                new SqliteParameter("@lastName", user.UserProfile.LastName ?? (object)DBNull.Value),
                new SqliteParameter("@companyName", user.UserProfile.CompanyName ?? (object)DBNull.Value),
                new SqliteParameter("@phone", user.UserProfile.Phone ?? (object)DBNull.Value),
                new SqliteParameter("@fax", user.UserProfile.Fax ?? (object)DBNull.Value),
                new SqliteParameter("@state", user.UserProfile.State ?? (object)DBNull.Value),
                new SqliteParameter("@address", user.UserProfile.Address ?? (object)DBNull.Value),
                new SqliteParameter("@countryCode", user.UserProfile.CountryCode ?? (object)DBNull.Value),
                new SqliteParameter("@countryName", user.UserProfile.CountryName ?? (object)DBNull.Value),
                new SqliteParameter("@gravatarEmail", user.UserProfile.GravatarEmail ?? (object)DBNull.Value),
                new SqliteParameter("@creationDate", DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture)),
                new SqliteParameter("@culture", user.UserProfile.Culture ?? (object)DBNull.Value),
                new SqliteParameter("@workPhone", user.UserProfile.Workphone ?? (object)DBNull.Value),
                new SqliteParameter("@cellPhone", user.UserProfile.CellPhone ?? (object)DBNull.Value),
                new SqliteParameter("@jobTitle", user.UserProfile.JobTitle ?? (object)DBNull.Value),
                new SqliteParameter("@department", user.UserProfile.Department ?? (object)DBNull.Value));
        }

        /// <summary>
        /// Upserts the security row keyed by the account id, so it shares its key with useraccount.
        /// On conflict usertype and the creation columns keep their inserted values.
        /// </summary>
        private void UpsertUserSecurity(SqliteConnection connection, SqliteTransaction transaction, Daldevel.RemoteDesktopManager.Business.Entities.UserEntity user)
        {
            var now = DateTime.UtcNow;
            // A null UPN is stored as an empty string, while a null or blank login email and null
            // repositories are stored as NULL. Booleans and enums are stored as integers.
            this.ExecuteNonQuery(
                "INSERT INTO usersecurity (id, name, usertype, isadministrator, isenabled, canadd, candelete, canedit, customsecurity, creationdate, createdbyusername, createdbyloggedusername, modifieddate, modifiedusername, modifiedloggedusername, authenticationtype, hasaccessrdm, hasaccessweb, hasaccessweblogin, hasaccesslauncher, upn, loginemail, repositories) VALUES (@id, @name, @userType, @isAdministrator, @isEnabled, @canAdd, @canDelete, @canEdit, @customSecurity, @creationDate, @createdByUsername, @createdByLoggedUsername, @modifiedDate, @modifiedUsername, @modifiedLoggedUsername, @authenticationType, @hasAccessRdm, @hasAccessWeb, @hasAccessWebLogin, @hasAccessLauncher, @upn, @loginEmail, @repositories) ON CONFLICT(id) DO UPDATE SET name = excluded.name, isadministrator = excluded.isadministrator, isenabled = excluded.isenabled, canadd = excluded.canadd, candelete = excluded.candelete, canedit = excluded.canedit, customsecurity = excluded.customsecurity, modifieddate = excluded.modifieddate, modifiedusername = excluded.modifiedusername, modifiedloggedusername = excluded.modifiedloggedusername, authenticationtype = excluded.authenticationtype, hasaccessrdm = excluded.hasaccessrdm, hasaccessweb = excluded.hasaccessweb, hasaccessweblogin = excluded.hasaccessweblogin, hasaccesslauncher = excluded.hasaccesslauncher, upn = excluded.upn, loginemail = excluded.loginemail, repositories = excluded.repositories",
                connection,
                transaction,
                new SqliteParameter("@id", user.UserAccount.ID.ToString()),
                new SqliteParameter("@name", user.UserSecurity.Name),
                new SqliteParameter("@userType", Convert.ToInt32(user.UserSecurity.UserType)),
                new SqliteParameter("@isAdministrator", Convert.ToInt32(user.UserSecurity.IsAdministrator)),
                new SqliteParameter("@isEnabled", Convert.ToInt32(user.UserSecurity.IsEnabled)),
                new SqliteParameter("@canAdd", Convert.ToInt32(user.UserSecurity.CanAdd)),
                new SqliteParameter("@canDelete", Convert.ToInt32(user.UserSecurity.CanDelete)),
                new SqliteParameter("@canEdit", Convert.ToInt32(user.UserSecurity.CanEdit)),
                new SqliteParameter("@customSecurity", user.UserSecurity.GetProtectCustomSecurity()),
                new SqliteParameter("@creationDate", now.ToString("O", CultureInfo.InvariantCulture)),
                new SqliteParameter("@createdByUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@createdByLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@modifiedDate", now.ToString("O", CultureInfo.InvariantCulture)),
                new SqliteParameter("@modifiedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@modifiedLoggedUsername", Helper.EnvironnementHelper.GetEnvironementUserName()),
                new SqliteParameter("@authenticationType", Convert.ToInt32(user.UserSecurity.ServerUserType)),
                new SqliteParameter("@hasAccessRdm", Convert.ToInt32(user.UserSecurity.HasAccessRDM)),
                new SqliteParameter("@hasAccessWeb", Convert.ToInt32(user.UserSecurity.HasAccessWeb)),
                new SqliteParameter("@hasAccessWebLogin", Convert.ToInt32(user.UserSecurity.HasAccessWebLogin)),
                new SqliteParameter("@hasAccessLauncher", Convert.ToInt32(user.UserSecurity.HasAccessLauncher)),
                new SqliteParameter("@upn", user.UserSecurity.UPN ?? string.Empty),
                new SqliteParameter("@loginEmail", !Daldevel.Utils.StringUtils.IsNullOrEmptyTrim(user.UserSecurity.LoginEmail) ? user.UserSecurity.LoginEmail : DBNull.Value),
                new SqliteParameter("@repositories", user.UserSecurity.Repositories ?? (object)DBNull.Value));
        }
    }
}
