/*
 * Represents one web application run under Kestrel as a managed instance, wired the same lazy way
 * as IISInstance. The constructor asks the connection string store to load its strings, and the
 * database wrapper, app settings, scheduler and data source settings are built on first use.
 * Summaries and detailed snapshots are produced the same way. However, InstanceName is only the
 * application name, and the scripts path is the install folder itself. Save writes app settings,
 * then connection strings using the store's current protection state, then the web app
 * configuration.
 */
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System.ServiceProcess;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.IO;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Instance
{
    using Database = SOLROTIA.Console.Common.Business.Instance.InstanceDetail.Database;

    public class KestrelInstance : IInstanceInformation
    {
        /// <summary>
        /// Each Lazy&lt;T&gt; runs its factory once, on the first read of the matching property,
        /// and caches the result or, in the default mode, the exception.
        /// </summary>
        private readonly Lazy<AppSettings> appSettings;
        private readonly Lazy<Database> database;
        private readonly Lazy<DataSourceSettings> dataSourceSettings;
        private readonly Lazy<EncryptionConfig> encryptionConfig;
        private readonly Lazy<Scheduler> scheduler;

        internal KestrelInstance(ILogger logger, IWebApp webApp, IConnectionStringDataStore connectionStringDataStore)
        {
            Logger = logger;
            WebApp = webApp;
            // Encryption configuration is found from the install path and is not read until first
            // use.
            this.encryptionConfig = new(() => EncryptionConfigManager.GetConfig(WebApp.PhysicalPath));

            // The store is asked for its strings before any lazy factory runs, and a null store is
            // skipped.
            connectionStringDataStore?.GetConnectionStrings();

            this.database = new(() => new Database(Logger, connectionStringDataStore));
            // The first read of AppSettings also builds Database and reads EncryptionConfig,
            // because both are constructor inputs.
            this.appSettings = new(() => new AppSettings(Database.ConsoleDatabaseAdapter, EncryptionConfig));
            // Reading data source settings builds the database wrapper if it does not exist yet.
            this.scheduler = new(() => new Scheduler(this));
            this.dataSourceSettings = new(() => Database.ConsoleDatabaseAdapter.GetDataSourceSettings());
        }

        public AppSettings AppSettings => appSettings.Value;

        public string ConsoleConnectionString => Database.ConsoleConnectionString;

        public Database Database => database.Value;

        /// <summary>
        /// With a single argument, Path.Combine returns the physical path unchanged, so the
        /// least-permission check and the detailed data look in the install folder itself, not in
        /// an upgrade sub-folder.
        /// </summary>
        public string DatabaseUpdateScriptsPath => Path.Combine(WebApp.PhysicalPath);

        public DataSourceSettings DataSourceSettings => dataSourceSettings.Value;

        public bool EncryptConfigFile => AppSettings.EncryptConfiguration;

        public EncryptionConfig EncryptionConfig => encryptionConfig.Value;

        public string InstallationPath => WebApp.PhysicalPath;

        /// <summary>
        /// Only the application name is used here; the site name is not prefixed.
        /// </summary>
        public string InstanceName => WebApplicationFullName;

        /// <summary>
        /// Reading this builds AppSettings, since the text inside the parentheses is
        /// AppSettings.WebAppID.
        /// </summary>
        public string InternalServiceName => "Daldevel_Server_Kestrel (" + WebAppID + ")";

        public bool IsConsoleConnectionStringValid => Database.IsConsoleConnectionStringValid;

        public bool IsSchedulerConnectionValid => Database.IsSchedulerConnectionStringValid;

        /// <summary>
        /// The checks short-circuit: a missing encryption configuration or an invalid console
        /// connection ends evaluation before AppSettings is created.
        /// </summary>
        public bool IsValid => EncryptionConfig != default && Database.IsConsoleConnectionStringValid && AppSettings.ContainSettings && AppSettings.CanValidateConsolePassword;

        public bool IsVaultConnectionValid => Database.IsVaultConnectionStringValid;

        public ILogger Logger { get; }

        public string Name => AppSettings.ServerName;

        public string RuntimeVersion => WebApp.RuntimeVersion;

        public Scheduler Scheduler => scheduler.Value;

        public string SchedulerConnectionString => Database.SchedulerConnectionString;

        public bool SupportsLeastPermissions => SchemaManager.SupportsUserLeastPermissions(DatabaseUpdateScriptsPath);

        public SysLogSettings SysLogSettings => AppSettings.SysLogSettings;

        public string VaultConnectionString => Database.VaultConnectionString;

        public string Version => WebApp.Version;

        public IWebApp WebApp { get; }

        public string WebAppID => AppSettings.WebAppID;

        public Guid WebAppId { get; set; }

        public string WebApplicationFullName => WebApp.WebApplicationName;

        public string WebSiteName => WebApp.WebSiteName;

        /// <summary>
        /// Combines the folder with the upgrade sub-path from that folder's assembly properties.
        /// Null properties leave just the folder, and a null folder is treated as empty.
        /// </summary>
        public static string GetDBScriptPath(string path)
        {
            var version = SolrotiaDllProperties.GetSolrotiaDllProperties(path);
            return Path.Combine(path ?? string.Empty, version?.DatabaseUpgradePath ?? string.Empty);
        }

        /// <summary>
        /// Returns the object untouched when the console connection string is invalid; otherwise it
        /// parses console, scheduler and vault strings in turn into the same variable.
        /// </summary>
        public IInstanceDetailed FillDetailedInformation(IInstanceDetailed detailed)
        {
            if (!IsConsoleConnectionStringValid)
            {
                return detailed;
            }

            detailed.UserLicenseTypeMode = AppSettings.UserLicenseTypeMode;
            var databaseConnectionString = ConnectionStringParameters.FromSqlConnectionString(Database.ConsoleConnectionString);
            detailed.DatabaseHost = databaseConnectionString.Host;
            detailed.DatabaseFile = databaseConnectionString.FilePath;
            detailed.DatabaseInitialCatalog = databaseConnectionString.Database;

            detailed.DatabaseIntegratedSecurity = databaseConnectionString.IntegratedSecurity;
            detailed.DatabaseFailoverPartner = databaseConnectionString.FailoverPartner;
            detailed.DatabaseTrustServerCertificate = databaseConnectionString.TrustServerCertificate;
            detailed.DatabaseEncryptedConnection = databaseConnectionString.EncryptedConnection;

            detailed.DatabaseMinPoolSize = databaseConnectionString.MinPoolSize;
            detailed.DatabaseMaxPoolSize = databaseConnectionString.MaxPoolSize;
            detailed.DatabaseRetryCount = databaseConnectionString.RetryCount;
            detailed.DatabaseRetryInterval = databaseConnectionString.RetryInterval;
            detailed.DatabaseConnectionTimeout = databaseConnectionString.Timeout;
            detailed.DatabaseVersion = Database.Version;
            detailed.DatabaseType = databaseConnectionString.Engine;
            // Only PostgreSQL gets a port; other engines report null.
            detailed.DatabasePort = databaseConnectionString.Engine switch
            {
                DatabaseEngine.PostgreSql => databaseConnectionString.Port,
                _ => null
            };
            detailed.PostgreSqlSslMode = databaseConnectionString.PostgreSqlSslMode;
            detailed.SupportsLeastPermissions = SupportsLeastPermissions;
            detailed.CustomSqlProperties.AddRange(databaseConnectionString.CustomSqlProperties);

            // Console credentials are copied before the variable is reassigned below.
            detailed.ConsoleUserID = databaseConnectionString.UserId;
            detailed.ConsolePassword = databaseConnectionString.Password;

            databaseConnectionString = ConnectionStringParameters.FromSqlConnectionString(Database.SchedulerConnectionString);
            detailed.SchedulerUserID = databaseConnectionString.UserId;
            detailed.SchedulerPassword = databaseConnectionString.Password;

            // A built-in service account reports its enum name, for example NetworkService; only a
            // User account reports the stored user name.
            string GetSchedulerWindowsUserName()
            {
                if (Scheduler.ServiceAccount != ServiceAccount.User)
                    return Scheduler.ServiceAccount.ToString();
                return Scheduler.UserName;
            }

            detailed.SchedulerRunnerUser = GetSchedulerWindowsUserName();

            databaseConnectionString = ConnectionStringParameters.FromSqlConnectionString(Database.VaultConnectionString);
            detailed.WebAppUserID = databaseConnectionString.UserId;
            detailed.WebAppPassword = databaseConnectionString.Password;

            // A SpecificUser identity reports its user name; every other identity type reports the
            // type's name.
            string GetVaultWindowsUserName()
            {
                var (appPoolIdentityType, appPoolIdentityUserName) = WebApp.GetAppPoolUser();
                if (appPoolIdentityType != ProcessModelIdentityType.SpecificUser)
                    return appPoolIdentityType.ToString();
                return appPoolIdentityUserName;
            }

            detailed.WebAppRunnerUser = GetVaultWindowsUserName();
            detailed.InstalledCertificate = WebApp.GetHttpsCertificate();
            detailed.SchedulerServiceAccount = Scheduler.ServiceAccount;
            return detailed;
        }

        /// <summary>
        /// Unlike the IIS variant, connection strings here are written with the store's current
        /// protection state, not the EncryptConfiguration setting.
        /// </summary>
        public void Save()
        {
            AppSettings.Save();
            SaveConnectionString();
            WebApp.Save();
        }

        /// <summary>
        /// Gets a fresh store from the factory rather than the one given to the constructor.
        /// </summary>
        public void SaveConnectionString()
        {
            var adapter = ConnectionStringDataStoreFactory.Get(this, Logger);
            var isEncrypted = adapter.AreConnectionStringsProtected;
            SaveConnectionString(adapter, isEncrypted);
        }

        public IInstanceDetailed ToInstanceDetailed()
        {
            // Summary fields are filled first; the cast works because FillSummaryInformation
            // returns the same KestrelInstanceDetailed object.
            return FillDetailedInformation((IInstanceDetailed)FillSummaryInformation(new KestrelInstanceDetailed()));
        }

        public IInstanceSummary ToInstanceSummary()
        {
            var summary = new KestrelInstanceSummary();
            summary.FillFromInstanceInformation(this);
            return summary;
        }

        private IInstanceSummary FillSummaryInformation(IInstanceSummary summary)
        {
            summary.FillFromInstanceInformation(this);
            return summary;
        }

        /// <summary>
        /// Vault and scheduler strings equal to the console string are stored as null, and
        /// LocalSqlServer always holds the console string.
        /// </summary>
        private void SaveConnectionString(IConnectionStringDataStore connectionStringDataStore, bool encryptConfig)
        {
            var connectionStrings = new ConnectionStrings
            {
                LocalSqlServer = Database.ConsoleConnectionString,
                VaultConnectionString = GetConnectionStringValue(Database.VaultConnectionString),
                SchedulerConnectionString = GetConnectionStringValue(Database.SchedulerConnectionString)
            };
            connectionStringDataStore.SetConnectionStrings(encryptConfig, connectionStrings);

            // An installed scheduler receives the full scheduler string, even if it was nulled
            // above.
            if (Scheduler.IsInstalled)
            {
                Scheduler.SetConnectionString(Database.SchedulerConnectionString, encryptConfig);
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive equality, so only an exact match is dropped.
        /// </summary>
        private string GetConnectionStringValue(string value)
        {
            return Database.ConsoleConnectionString == value ? null : value;
        }
    }
}
