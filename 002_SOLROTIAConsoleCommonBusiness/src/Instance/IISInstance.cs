/*
 * Represents one web application hosted in IIS as a managed instance: it exposes the instance's
 * settings, database connection strings, scheduler and certificate data, and writes changes back.
 * The constructor stores the web app and logger and asks the connection string store to load its
 * strings. It then sets up lazy factories, so the database wrapper, app settings, scheduler and
 * data source settings are built only on first use. App settings and data source settings both
 * read through the database's console adapter, so touching either one also builds the database
 * wrapper. Save persists app settings, then connection strings, then the web app configuration.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Server.EncryptionConfiguration.Models;
using Microsoft.Web.Administration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Instance
{
    using Database = SOLROTIA.Console.Common.Business.Instance.InstanceDetail.Database;

    /// <summary>
    /// A class that holds information about an IIS Instance and allow to modify its configuration
    /// </summary>
    public class IISInstance: IInstanceInformation
    {
        /// <summary>
        /// Each dependent object is held in a Lazy&lt;T&gt;, so its factory runs at most once per
        /// instance, on the first read of the matching property. With the default thread-safety
        /// mode, an exception thrown by a factory is cached and rethrown on later reads.
        /// </summary>
        private readonly Lazy<AppSettings> appSettings;
        private readonly Lazy<Database> database;
        private readonly Lazy<DataSourceSettings> dataSourceSettings;
        private readonly Lazy<EncryptionConfig> encryptionConfig;
        private readonly Lazy<Scheduler> scheduler;

        internal IISInstance(ILogger logger, IWebApp webApp, IConnectionStringDataStore connectionStringDataStore)
        {
            Logger = logger;
            WebApp = webApp;
            // The encryption configuration is located from the physical install path and read
            // lazily, so constructing an instance does not read it.
            this.encryptionConfig = new (() => EncryptionConfigManager.GetConfig(WebApp.PhysicalPath));

            // This is the only eager step. The store's strings are requested before any lazy
            // factory runs, the returned value is not kept here, and a null store is skipped.
            connectionStringDataStore?.GetConnectionStrings();

            this.database = new(() => new Database(Logger, connectionStringDataStore));
            // AppSettings depends on both Database and EncryptionConfig, so its first read forces
            // both of those lazies to be created first.
            this.appSettings = new(() => new AppSettings(Database.ConsoleDatabaseAdapter, EncryptionConfig));
            // The scheduler receives this instance itself rather than individual values.
            this.scheduler = new(() => new Scheduler(this));
            // Data source settings come from the console database adapter, so reading them builds
            // the database wrapper if it does not exist yet.
            this.dataSourceSettings = new(() => Database.ConsoleDatabaseAdapter.GetDataSourceSettings());
        }

        #region Public properties
        public string ApplicationPoolName => WebApp.ApplicationPoolName;

        public AppSettings AppSettings => appSettings.Value;

        public string ConsoleConnectionString => Database.ConsoleConnectionString;

        public Database Database => database.Value;

        public string DatabaseUpdateScriptsPath => GetDBScriptPath(WebApp.PhysicalPath);

        public DataSourceSettings DataSourceSettings => dataSourceSettings.Value;

        /// <summary>
        /// Each null-conditional step falls back to false, so a missing settings object or setting
        /// manager reads as internet access disabled. A missing key also defaults to false.
        /// </summary>
        public bool EnableInternetAccess => AppSettings?.SettingManager?.GetBool("EnableInternetAccess", false) ?? false;

        public bool EncryptConfigFile => AppSettings.EncryptConfiguration;

        public EncryptionConfig EncryptionConfig => encryptionConfig.Value;

        public string InstallationPath => WebApp.PhysicalPath;

        /// <summary>
        /// The site and application names are joined with no separator, for example "Default Web
        /// Site" and "/solrotia" give "Default Web Site/solrotia".
        /// </summary>
        public string InstanceName => WebApp.WebSiteName + WebApp.WebApplicationName;

        public bool IsConsoleConnectionStringValid => Database.IsConsoleConnectionStringValid;

        public bool IsSchedulerConnectionValid => Database.IsSchedulerConnectionStringValid;

        /// <summary>
        /// The checks short-circuit from left to right. With no encryption configuration nothing
        /// else is touched, and an invalid console connection stops evaluation before AppSettings
        /// is built.
        /// </summary>
        public bool IsValid => EncryptionConfig != default && Database.IsConsoleConnectionStringValid && AppSettings.ContainSettings && AppSettings.CanValidateConsolePassword;

        public bool IsVaultConnectionValid => Database.IsVaultConnectionStringValid;

        public ILogger Logger { get; }

        public string Name => AppSettings.ServerName;

        public string RuntimeVersion => WebApp.RuntimeVersion;

        public Scheduler Scheduler => scheduler.Value;

        public string SchedulerConnectionString => Database.SchedulerConnectionString;

        /// <summary>
        /// Uses DatabaseUpdateScriptsPath, which reads the assembly properties again on every
        /// access.
        /// </summary>
        public bool SupportsLeastPermissions => SchemaManager.SupportsUserLeastPermissions(DatabaseUpdateScriptsPath);

        public SysLogSettings SysLogSettings => AppSettings.SysLogSettings;

        public string VaultConnectionString => Database.VaultConnectionString;

        public string Version  => WebApp.Version;

        public IWebApp WebApp { get; }

        public string WebAppID => AppSettings.WebAppID;

        public Guid WebAppId { get; set; }

        public string WebApplicationFullName => WebApp.WebApplicationName;

        public string WebSiteName => WebApp.WebSiteName;

        #endregion

        #region Public methods

        /// <summary>
        /// Reads the assembly properties found under the given folder and appends their upgrade
        /// sub-path. When the properties are missing, only the folder is returned, and a null
        /// folder counts as empty. For example, a folder of C:\Apps\Site and an upgrade path of
        /// Scripts give C:\Apps\Site\Scripts; a rooted upgrade path is returned on its own by
        /// Path.Combine.
        /// </summary>
        public static string GetDBScriptPath(string path)
        {
            var version = SolrotiaDllProperties.GetSolrotiaDllProperties(path);
            return Path.Combine(path ?? string.Empty, version?.DatabaseUpgradePath ?? string.Empty);
        }

        /// <summary>
        /// Adds connection, credential and account details to an object that already carries
        /// summary fields. If the console connection string is invalid, the object comes back
        /// untouched, so the caller gets summary data only.
        /// </summary>
        public IInstanceDetailed FillDetailedInformation(IInstanceDetailed detailed)
        {
            if (!IsConsoleConnectionStringValid)
            {
                return detailed;
            }

            detailed.UserLicenseTypeMode = AppSettings.UserLicenseTypeMode;
            // The console string is parsed here and supplies host, catalog, security, pool, retry
            // and engine details as well as the console credentials.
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
            // A port is reported only for PostgreSQL; every other engine gets null.
            detailed.DatabasePort = databaseConnectionString.Engine switch
            {
                DatabaseEngine.PostgreSql => databaseConnectionString.Port,
                _ => null
            };
            detailed.PostgreSqlSslMode = databaseConnectionString.PostgreSqlSslMode;
            detailed.SupportsLeastPermissions = SupportsLeastPermissions;
            // AddRange keeps any entries already in the collection, so filling the same object a
            // second time lists these properties again.
            detailed.CustomSqlProperties.AddRange(databaseConnectionString.CustomSqlProperties);

            // These must be read before the variable is reassigned to the parsed scheduler string
            // below.
            detailed.ConsoleUserID = databaseConnectionString.UserId;
            detailed.ConsolePassword = databaseConnectionString.Password;

            // The same variable is reused for the scheduler string and then the vault string, and
            // only the user and password are taken from each.
            databaseConnectionString = ConnectionStringParameters.FromSqlConnectionString(Database.SchedulerConnectionString);
            detailed.SchedulerUserID = databaseConnectionString.UserId;
            detailed.SchedulerPassword = databaseConnectionString.Password;

            // For a built-in account the account kind's name is returned, such as LocalSystem;
            // only a User account reports the configured user name.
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

            // Follows the same pattern for the application pool identity: SpecificUser yields the
            // configured user name, and any other identity type yields its own name, such as
            // ApplicationPoolIdentity.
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

        public IInstanceSummary FillSummaryInformation(IInstanceSummary summary)
        {
            // The summary object pulls the values it needs from this instance itself.
            summary.FillFromInstanceInformation(this);
            return summary;
        }

        /// <summary>
        /// Order matters here. Settings are saved first, then connection strings are written using
        /// the EncryptConfiguration flag from those settings, then the web application
        /// configuration is saved.
        /// </summary>
        public void Save()
        {
            AppSettings.Save();
            SaveConnectionString(AppSettings.EncryptConfiguration);
            WebApp.Save();
        }

        /// <summary>
        /// Unlike Save, this gets a fresh store from the factory and keeps that store's current
        /// protection state instead of using the EncryptConfiguration setting.
        /// </summary>
        public void SaveConnectionString()
        {
            var adapter = ConnectionStringDataStoreFactory.Get(this, Logger);
            var isEncrypted = adapter.AreConnectionStringsProtected;

            SaveConnectionString(adapter, isEncrypted);
        }

        public IInstanceDetailed ToInstanceDetailed()
        {
            // The new detailed object is first filled as a summary, then cast back and given the
            // detailed fields. The cast relies on FillSummaryInformation returning the same
            // IISInstanceDetailed it was given.
            return FillDetailedInformation((IInstanceDetailed)FillSummaryInformation(new IISInstanceDetailed()));
        }

        public IInstanceSummary ToInstanceSummary()
        {
            return FillSummaryInformation(new IISInstanceSummary());
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The console string is always written as LocalSqlServer. Vault and scheduler strings that
        /// exactly match it are written as null, so a shared string is stored once. For example, if
        /// all three strings are equal, only LocalSqlServer carries a value.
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

            // Only an installed scheduler service is updated. It gets the full scheduler string,
            // even when that string was nulled above for matching the console string.
            if (Scheduler.IsInstalled) {
                Scheduler.SetConnectionString(Database.SchedulerConnectionString, encryptConfig);
            }
        }

        /// <summary>
        /// Used by Save, which passes the encryption flag from the settings.
        /// </summary>
        private void SaveConnectionString(bool encryptConfig)
        {
            var adapter = ConnectionStringDataStoreFactory.Get(this, Logger);
            SaveConnectionString(adapter, encryptConfig);
        }

        /// <summary>
        /// String equality here is ordinal and case-sensitive, so strings that differ only in case
        /// or spacing are both kept.
        /// </summary>
        private string GetConnectionStringValue(string value) {
            return Database.ConsoleConnectionString == value ? null : value;
        }
        #endregion
    }
}
