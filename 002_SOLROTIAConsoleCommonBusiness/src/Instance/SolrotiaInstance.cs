/*
 * Wraps one IIS web application as a SOLROTIA instance and builds its settings, database
 * connections, scheduler, license, data source settings and encryption config lazily, so each is
 * created on first read and then reused. The constructor wires the Lazy fields so that reading one
 * value also loads what it depends on: AppSettings pulls in the console database adapter and the
 * encryption config, and License pulls in AppSettings for its serial. FillSummaryInformation and
 * FillDetailedInformation copy these values into response objects, and ToInstanceDetailed runs the
 * summary pass before the detailed pass on the same object. Save writes the app settings, then the
 * connection strings, then the IIS web app.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.ServiceProcess;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.interfaces;
using SOLROTIA.Console.Common.Entities;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using SOLROTIA.Console.Common.Extensions;
using Daldevel.RemoteDesktopManager.Business.Entities;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Common.Helpers;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Instance
{
    /// <summary>
    /// The explicit IInstanceInformation members forward to WebApp, Database and AppSettings, so
    /// reading them can trigger the lazy loads set up in the constructor.
    /// </summary>
    public class SolrotiaInstance : IInstanceInformation
    {
        /// <summary>
        /// Each Lazy field is created in the constructor; its factory runs on the first read of the
        /// matching property and the result is kept for the instance's lifetime.
        /// </summary>
        readonly Lazy<AppSettings> appSettings;

        readonly Lazy<InstanceDetail.Database> database;

        readonly Lazy<DataSourceSettings> dataSourceSettings;

        readonly Lazy<EncryptionConfig> encryptionConfig;

        readonly Lazy<ILicenseInformation> license;

        readonly Lazy<Scheduler> scheduler;

        internal SolrotiaInstance(ILogger logger, WebApp webApp, IConnectionStringDataStore connectionStringDataStore)
        {
            this.Logger = logger;
            this.WebApp = webApp;

            // The factory reads this.WebApp when it runs, so the config comes from the
            // installation folder of the wrapped web app.
            encryptionConfig = new Lazy<EncryptionConfig>(() => EncryptionConfigManager.GetConfig(this.WebApp.PhysicalPath));

            // Runs right away, unlike the lazy members below, and keeps no result here; a null
            // store skips the call through the ?. operator and is still passed to Database.
            connectionStringDataStore?.GetConnectionStrings();
            database = new Lazy<InstanceDetail.Database>(() => new InstanceDetail.Database(this.Logger, connectionStringDataStore));
            // Reading AppSettings forces both the database lazy (for its adapter) and the
            // EncryptionConfig lazy.
            appSettings = new Lazy<AppSettings>(() => new AppSettings(database.Value.ConsoleDatabaseAdapter, EncryptionConfig));

            scheduler = new Lazy<Scheduler>(() => new Scheduler(this));

            // The license is looked up from AppSettings.Serial, so the first read of License also
            // loads AppSettings and the database.
            license = new Lazy<ILicenseInformation>(() => new LicenseHelper().GetLicense(appSettings.Value.Serial));

            // Read through the console database adapter, so it needs the console database to be
            // reachable.
            dataSourceSettings = new Lazy<DataSourceSettings>(() => database.Value.ConsoleDatabaseAdapter.GetDataSourceSettings());
        }

        public AppSettings AppSettings => appSettings.Value;

        /// <summary>
        /// A struct indicating the connection string and connection infos for as much of the 3 as can be found.
        /// </summary>
        public InstanceDetail.Database Database => database.Value;

        /// <summary>
        /// Recomputed on every read rather than cached; see GetDBScriptPath.
        /// </summary>
        public string DatabaseUpdateScriptsPath => GetDBScriptPath(WebApp.PhysicalPath);

        public DataSourceSettings DataSourceSettings => dataSourceSettings.Value;

        public bool EncryptConfigFile => AppSettings.EncryptConfiguration;

        public EncryptionConfig EncryptionConfig => encryptionConfig.Value;

        public bool EnableInternetAccess
        {
            get
            {
                // Gives false when AppSettings or its SettingManager is null, and when the setting
                // is absent, through the default passed to GetBool.
                return AppSettings?.SettingManager?.GetBool("EnableInternetAccess", false) ?? false;
            }
        }

        public bool IsConsoleConnectionStringValid => Database.IsConsoleConnectionStringValid;

        /// <summary>
        /// The &amp;&amp; chain stops at the first false, so a null encryption config or an invalid
        /// console connection string means AppSettings is never loaded here.
        /// </summary>
        public bool IsValid => EncryptionConfig != null && Database.IsConsoleConnectionStringValid && AppSettings.ContainSettings && AppSettings.CanValidateConsolePassword;

        public ILicenseInformation License => license.Value;

        public ILogger Logger { get; }

        public Scheduler Scheduler => scheduler.Value;

        // Merely checks for the presence of a known least privileged user role
        public bool SupportsLeastPermissions => SchemaManager.SupportsUserLeastPermissions(DatabaseUpdateScriptsPath);
        public WebApp WebApp { get; }

        public Guid WebAppId { get; set; }

        string IInstanceInformation.ApplicationPoolName => WebApp.ApplicationPoolName;

        string IInstanceInformation.ConsoleConnectionString => Database.ConsoleConnectionString;

        string IInstanceInformation.InstallationPath => WebApp.PhysicalPath;

        /// <summary>
        /// Site and application names are joined with no separator, for example "Default Web Site"
        /// and "/app" give "Default Web Site/app", the same form as InstanceSummary.Id.
        /// </summary>
        string IInstanceInformation.InstanceName => WebApp.WebSiteName + WebApp.WebApplicationName;

        bool IInstanceInformation.IsSchedulerConnectionValid => Database.IsSchedulerConnectionStringValid;

        bool IInstanceInformation.IsVaultConnectionValid => Database.IsVaultConnectionStringValid;

        string IInstanceInformation.Name => AppSettings.ServerName;

        string IInstanceInformation.RuntimeVersion => WebApp.RuntimeVersion;

        string IInstanceInformation.SchedulerConnectionString => Database.SchedulerConnectionString;

        SysLogSettings IInstanceInformation.SysLogSettings => AppSettings.SysLogSettings;

        string IInstanceInformation.VaultConnectionString => Database.VaultConnectionString;

        string IInstanceInformation.Version => WebApp.Version;

        string IInstanceInformation.WebApplicationFullName => WebApp.WebApplicationName;

        string IInstanceInformation.WebSiteName => WebApp.WebSiteName;

        public static string GetDBScriptPath(string path)
        {
            // A null path becomes empty for Combine, and a missing properties object or upgrade
            // path leaves only the installation path; for example "C:\inetpub\app" with an upgrade
            // path of "Scripts" gives "C:\inetpub\app\Scripts".
            return System.IO.Path.Combine(path ?? string.Empty, SolrotiaDllProperties.GetSolrotiaDllProperties(path)?.DatabaseUpgradePath ?? string.Empty);
        }

        public InstanceDetailed FillDetailedInformation(InstanceDetailed detailed)
        {
            // Gives the built-in account name, such as "LocalSystem", unless the scheduler service
            // runs as a specific user, in which case its configured user name.
            string GetSchedulerWindowsUserName()
            {
                if (Scheduler.ServiceAccount != ServiceAccount.User)
                {
                    return Scheduler.ServiceAccount.ToString();
                }

                return Scheduler.UserName;
            }

            string GetVaultWindowsUserName()
            {
                // Same rule for the application pool: the user name only for SpecificUser,
                // otherwise the identity type name, such as "ApplicationPoolIdentity".
                var (processModelIdentityType, userName) = WebApp.GetAppPoolUser();
                return processModelIdentityType switch
                {
                    ProcessModelIdentityType.SpecificUser => userName,
                    _ => processModelIdentityType.ToString()
                };
            }

            // Without a valid console connection string the settings and connection strings cannot
            // be read, so the object comes back with only what was already set, such as the
            // summary fields filled by ToInstanceDetailed.
            if (!IsConsoleConnectionStringValid)
            {
                return detailed;
            }

            detailed.CALSerial = AppSettings.CALSerial;
            detailed.LauncherCALSerial = AppSettings.LauncherCALSerial;
            detailed.UserLicenseTypeMode = AppSettings.UserLicenseTypeMode;

            // Console DB
            var consoleCsb = new SqlConnectionStringBuilder(Database.ConsoleConnectionString);
            // Keys missing from the connection string come back as the builder defaults, for
            // example 15 seconds for ConnectTimeout, 0 for MinPoolSize and 100 for MaxPoolSize.
            detailed.DatabaseHost = consoleCsb.DataSource;
            detailed.DatabaseInitialCatalog = consoleCsb.InitialCatalog;
            detailed.DatabaseIntegratedSecurity = consoleCsb.IntegratedSecurity;
            detailed.DatabaseFailoverPartner = consoleCsb.FailoverPartner;
            detailed.DatabaseTrustServerCertificate = consoleCsb.TrustServerCertificate;
            detailed.DatabaseEncryptedConnection = consoleCsb.Encrypt;
            detailed.DatabaseMinPoolSize = consoleCsb.MinPoolSize;
            detailed.DatabaseMaxPoolSize = consoleCsb.MaxPoolSize;
            detailed.DatabaseRetryCount = consoleCsb.ConnectRetryCount;
            detailed.DatabaseRetryInterval = consoleCsb.ConnectRetryInterval;
            detailed.DatabaseConnectionTimeout = consoleCsb.ConnectTimeout;
            detailed.DatabaseVersion = Database.Version;
            detailed.SupportsLeastPermissions = SupportsLeastPermissions;

            // Custom properties are parsed from the raw console string and appended to the
            // existing list rather than replacing it.
            detailed.CustomSqlProperties.AddRange(new ConnectionStringHelper().GetExistingCustomSqlProperties(Database.ConsoleConnectionString));
            detailed.ConsoleUserID = consoleCsb.UserID;
            detailed.ConsolePassword = consoleCsb.Password;

            // Scheduler
            consoleCsb = new SqlConnectionStringBuilder(Database.SchedulerConnectionString);
            // The builder variable is reused for the scheduler string; only its user ID and
            // password are copied.
            detailed.SchedulerUserID = consoleCsb.UserID;
            detailed.SchedulerPassword = consoleCsb.Password;
            detailed.SchedulerRunnerUser = GetSchedulerWindowsUserName();

            // Vault
            consoleCsb = new SqlConnectionStringBuilder(Database.VaultConnectionString);
            detailed.WebAppUserID = consoleCsb.UserID;
            detailed.WebAppPassword = consoleCsb.Password;
            detailed.WebAppRunnerUser = GetVaultWindowsUserName();

            // Asks IIS for the HTTPS certificate bound to the site; InstanceDetailed prints
            // "(none)" when this is null.
            detailed.InstalledCertificate = WebApp.GetHttpsCertificate();

            detailed.SchedulerServiceAccount = this.Scheduler.ServiceAccount;

            return detailed;
        }

        public InstanceSummary FillSummaryInformation(InstanceSummary summary)
        {
            summary.ApplicationPool = WebApp.ApplicationPoolName;
            summary.InstallationPath = WebApp.PhysicalPath;
            summary.DatabaseUpdateScriptsPath = DatabaseUpdateScriptsPath;
            summary.RuntimeVersion = WebApp.RuntimeVersion;
            summary.WebSiteName = WebApp.WebSiteName;
            summary.WebApplicationFullName = WebApp.WebApplicationName;
            summary.Version = WebApp.Version;
            // Evaluated once here; the same value gates the block further down that reads the
            // license and most settings.
            summary.IsValid = IsValid;

            summary.ReleaseType = AppSettings.ReleaseType;

            summary.ShowNewVersionIndicator = AppSettings.ShowNewVersionIndicator;

            summary.ConsoleConnectionString = Database.ConsoleConnectionString;
            summary.IsConsoleDatabaseConnectionValid = Database.IsConsoleConnectionStringValid;
            summary.CanModifyConnectionString = Database.AreConnectionStringsEditable;

            summary.SchedulerConnetionString = Database.SchedulerConnectionString;
            summary.IsSchedulerDatabaseConnectionValid = Database.IsSchedulerConnectionStringValid;

            summary.VaultConnetionString = Database.VaultConnectionString;
            summary.IsVaultDatabaseConnectionValid = Database.IsVaultConnectionStringValid;

            summary.IsEncryptionConfigValid = EncryptionConfig != null;
            summary.IsConsolePasswordConfigValid = AppSettings.CanValidateConsolePassword;

            summary.IsServiceInstalled = Scheduler.IsInstalled;
            summary.IsServiceRunning = Scheduler.IsRunning;
            summary.SchedulerLogPath = AppSettings.SchedulerLogPath;

            // These reads happen only for a valid instance, after IsValid has confirmed the
            // encryption config, the console connection and the console password config; otherwise
            // the fields keep their defaults, for example a null ExpirationDate.
            if (summary.IsValid)
            {
                summary.ExpirationDate = License.ExpirationDate;
                summary.Name = AppSettings.ServerName;
                summary.ServerDescription = AppSettings.ServerDescription;
                summary.LicenseType = License.EditionLabel;
                summary.Serial = AppSettings.Serial;

                summary.AuthenticationWithDomain = AppSettings.AuthenticationWithDomain;
                summary.AuthenticationWithAzureAD = AppSettings.AuthenticationWithAzureAD;
                summary.AuthenticationWithMembership = AppSettings.AuthenticationWithMembership;

                summary.EnabledWindowsAuthentication = AppSettings.EnabledWindowsAuthentication;
                // Counted as protected only when the password config is valid and its state is
                // Enabled.
                summary.IsConsolePasswordProtected = summary.IsConsolePasswordConfigValid && AppSettings.ConsolePasswordState == SOLROTIAConsolePasswordState.Enabled;
                summary.AccessUri = AppSettings.AccessUri;
                summary.AdditionalAccessUris = AppSettings.AdditionalAccessUris;
                summary.ForceHttps = AppSettings.ForceHttps;
                summary.EncryptConfiguration = AppSettings.EncryptConfiguration;
                summary.DnsName = AppSettings.DnsName;
                summary.DatabaseVersion = Database.Version;

                summary.HasSecurityProvider = DataSourceSettings.HasSecurityProvider();
                summary.DataAtRestIsEncrypted = AppSettings.DataAtRestIsEncrypted;
                // Reports only whether each key exists; the key values are not copied.
                summary.HasAttachmentStorageKey = EncryptionConfig?.AttachmentStorageKey != null;
                summary.HasDataEncryptionKey = EncryptionConfig?.DataEncryptionKey != null;
            }

            return summary;
        }

        public void Save()
        {
            // App settings are saved first, then the connection strings, encrypted or not
            // according to AppSettings.EncryptConfiguration, and last the IIS web app.
            AppSettings.Save();
            SaveConnectionString(AppSettings.EncryptConfiguration);
            WebApp.Save();
        }

        /// <summary>
        /// Used by the Connection string GUI: We do not want/need to re-save the appSettings in this case
        /// </summary>
        public void SaveConnectionString()
        {
            // The encryption choice is taken from whether the store already holds protected
            // strings, so the current protection is kept rather than following AppSettings.
            var dataStore = ConnectionStringDataStoreFactory.Get(this, Logger);
            var encryptConfig = dataStore.AreConnectionStringsProtected;
            SaveConnectionString(dataStore, encryptConfig);
        }

        public InstanceDetailed ToInstanceDetailed()
        {
            // The cast holds because FillSummaryInformation returns the same InstanceDetailed
            // object it was given, which the detailed pass then extends.
            return FillDetailedInformation((InstanceDetailed)FillSummaryInformation(new InstanceDetailed()));
        }

        public InstanceSummary ToInstanceSummary()
        {
            return FillSummaryInformation(new InstanceSummary());
        }

        void SaveConnectionString(IConnectionStringDataStore connectionStringDataStore, bool encryptConfig)
        {
            // A vault or scheduler string equal to the console string is stored as null; for
            // example, if all three are the same, only LocalSqlServer gets a value.
            string GetConnectionStringValue(string value)
            {
                if (Database.ConsoleConnectionString == value)
                {
                    return null;
                }

                return value;
            }


            var connectionStrings = new Entities.AppSettingFileStructure.ConnectionStrings
            {
                LocalSqlServer = Database.ConsoleConnectionString,
                VaultConnectionString = GetConnectionStringValue(Database.VaultConnectionString),
                SchedulerConnectionString = GetConnectionStringValue(Database.SchedulerConnectionString),
            };

            connectionStringDataStore.SetConnectionStrings(encryptConfig, connectionStrings);

            // The scheduler service's own copy of its connection string is updated only when the
            // service is installed.
            if (Scheduler.IsInstalled)
            {
                Scheduler.SetConnectionString(Database.SchedulerConnectionString, encryptConfig);
            }
        }

        void SaveConnectionString(bool encryptConfig)
        {
            var connectionStringDataStore = ConnectionStringDataStoreFactory.Get(this, Logger);
            SaveConnectionString(connectionStringDataStore, encryptConfig);
        }
    }
}
