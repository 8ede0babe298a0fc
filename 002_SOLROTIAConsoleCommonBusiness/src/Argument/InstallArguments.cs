/*
 * Holds the options of the install command and turns them into what the install needs. Each
 * property carries its command-line switch names in argument attributes and its JSON response-file
 * name in JsonProperty, and JsonIgnore members are set only in code. Some options are kept as raw
 * strings and parsed when read, with a fixed fallback when parsing fails.
 * GetNewAppSettingsDatabase maps the chosen options into app settings and adds a newly generated
 * gateway RSA key pair. BuildConnectionString passes the database options to a connection-string
 * factory, and ToString renders a localized summary of the planned install.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Extensions;
using Daldevel.Server.Helpers;
using Daldevel.Utils;
using Microsoft.Web.Administration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Text;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// One instance carries the whole configuration for an install run. Newtonsoft deserialization
    /// goes through the parameterless constructor, so a response file only overrides what it names
    /// and everything else keeps the defaults set below.
    /// </summary>
    public class InstallArguments : SOLROTIACommandArguments, IServiceAccountParameters, IAcceptEula
    {
        /// <summary>
        /// Defaults to true. The value is written to the BlockTorExitNodes app setting without
        /// change.
        /// </summary>
        [Description("Block TOR clients")]
        [ArgumentNonValue("block-tor-clients")]
        [HiddenArgumentNonValue("blockTorExitNodes")]
        [JsonProperty(PropertyName = "block-tor-clients")]
        public bool BlockTorExitNodes { get; set; } = true;

        /// <summary>
        /// Evaluated per instance for the current user's Documents folder, so the default differs
        /// between accounts. ToString prints it only when the save location is Local.
        /// </summary>
        [Description("Create recovery kit path")]
        [Argument("create-recovery-kit-path")]
        [JsonProperty(PropertyName = "create-recovery-kit-path")]
        public string CreateRecoveryKitPath { get; set; } = FileUtils.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BRAROVAN Recovery Kit");

        /// <summary>
        /// Together with the name below, this default gives a local database called by that name
        /// unless a switch or the response file replaces it.
        /// </summary>
        [Description("Database host server")]
        [Argument("database-host", "db-host")]
        [HiddenArgument("databaseHost", "dbHost")]
        [JsonProperty(PropertyName = "database-host")]
        public string DatabaseHost { get; set; } = "localhost";

        [Description("Database name")]
        [Argument("database-name", "db-name")]
        [HiddenArgument("databaseName", "dbName")]
        [JsonProperty(PropertyName = "database-name")]
        public string DatabaseName { get; set; } = "brarovan";

        /// <summary>
        /// Defaults to true. Nothing in this class reads it; it only travels with the rest of the
        /// options.
        /// </summary>
        [Description("Console no longer requires a password")]
        [ArgumentNonValue("disable-password", "disable")]
        [HiddenArgumentNonValue("disablePassword")]
        [JsonProperty(PropertyName = "disable-password")]
        public bool DisablePasswordConsole { get; set; } = true;

        [Description("Daldevel Server name")]
        [Argument("server-name", "server")]
        [HiddenArgument("serverName")]
        [JsonProperty(PropertyName = "server-name")]
        public string SOLROTIAServerName { get; set; } = "Daldevel Server";

        /// <summary>
        /// Has no initializer, so it stays null unless given on the command line or in the response
        /// file.
        /// </summary>
        [Description("Daldevel Server serial key")]
        [Argument("server-serial-key", "serial")]
        [HiddenArgument("serverSerialKey")]
        [JsonProperty(PropertyName = "server-serial-key")]
        [SensitiveInformation]
        public string SOLROTIAServerSerialKey { get; set; }

        [Description("Enable gravatar")]
        [ArgumentNonValue("enable-gravatar")]
        [HiddenArgumentNonValue("enableGravatar")]
        [JsonProperty(PropertyName = "enable-gravatar")]
        public bool EnableGravatar { get; set; } = true;

        /// <summary>
        /// This and the flags that follow default to true and are copied straight into app
        /// settings. A JSON value of false in the response file is how one of them ends up off.
        /// </summary>
        [Description("Enable internet access")]
        [ArgumentNonValue("enable-internet-access")]
        [HiddenArgumentNonValue("enableInternetAccess")]
        [JsonProperty(PropertyName = "enable-internet-access")]
        public bool EnableInternetAccess { get; set; } = true;

        [Description("Enable Workspace push notification")]
        [ArgumentNonValue("enable-workspace-push-notification")]
        [HiddenArgumentNonValue("enableWorkspacePushNotification")]
        [JsonProperty(PropertyName = "enable-workspace-push-notification")]
        public bool EnablePushNotification { get; set; } = true;

        [Description("Enable pwned check")]
        [ArgumentNonValue("enable-pwned-check")]
        [HiddenArgumentNonValue("enablePwned")]
        [JsonProperty(PropertyName = "enable-pwned-check")]
        public bool EnablePwned { get; set; } = true;

        [Description("Enable service update check")]
        [ArgumentNonValue("enable-service-update-check")]
        [HiddenArgumentNonValue("enableServiceUpdateCheck")]
        [JsonProperty(PropertyName = "enable-service-update-check")]
        public bool EnableServiceUpdateCheck { get; set; } = true;

        /// <summary>
        /// This is only half of the telemetry decision; the stored setting is true only when this
        /// is true and DisableTelemetry is false.
        /// </summary>
        [Description("Enable telemetry (default). If both enable-telemetry and disable-telemetry are specified, disable-telemetry wins and telemetry is disabled.")]
        [ArgumentNonValue("enable-telemetry")]
        [HiddenArgumentNonValue("enableTelemetry")]
        [JsonProperty(PropertyName = "enable-telemetry")]
        public bool EnableTelemetry { get; set; } = true;

        /// <summary>
        /// Excluded from JSON, so only code changes it. ToString shows it only for a SQL datasource
        /// migration.
        /// </summary>
        [JsonIgnore]
        public bool EncryptDataAtRest { get; set; } = true;

        /// <summary>
        /// Both gateway ports default to constants on the gateway service info type and are only
        /// echoed in the summary when the gateway is installed.
        /// </summary>
        [Description("Daldevel Gateway server http listener port")]
        [Argument("gateway-http-port")]
        [JsonProperty(PropertyName = "gateway-http-port")]
        public int GatewayHttpListenerPort { get; set; } = DaldevelGatewayServiceInfo.DefaultHttpListenerPort;

        [Description("Daldevel Gateway server description")]
        [Argument("gateway-server-description")]
        [JsonProperty(PropertyName = "gateway-server-description")]
        public string GatewayServerDescription { get; set; } = string.Empty;

        [Description("Daldevel Gateway server name")]
        [Argument("gateway-server-name")]
        [JsonProperty(PropertyName = "gateway-server-name")]
        public string GatewayServerName { get; set; } = "Daldevel Gateway";

        [Description("Daldevel Gateway server tcp listener port")]
        [Argument("gateway-tcp-port")]
        [JsonProperty(PropertyName = "gateway-tcp-port")]
        public int GatewayTcpListenerPort { get; set; } = DaldevelGatewayServiceInfo.DefaultTcpListenerPort;

        /// <summary>
        /// Defaults to true. When it is false, ToString prints a single install-scheduler line
        /// instead of the service account details.
        /// </summary>
        [Description("Install scheduler service")]
        [ArgumentNonValue("scheduler", "s")]
        [JsonProperty(PropertyName = "scheduler")]
        public bool InstallScheduler { get; set; } = true;

        /// <summary>
        /// Defaults to Prefer. It is picked up by the connection-string factory through this
        /// object.
        /// </summary>
        [Description("PostgreSQL SSL mode. Choose between these values: Disable, Allow, Prefer, Require, VerifyCA, VerifyFull")]
        [Argument("database-ssl-mode", "db-ssl-mode")]
        [HiddenArgument("databaseSslMode", "dbSslMode")]
        [JsonProperty(PropertyName = "database-ssl-mode")]
        public DatabaseSslMode PostgreSqlSslMode { get; set; } = DatabaseSslMode.Prefer;

        /// <summary>
        /// ToString compares this value case-insensitively against None, Local and AzureKeyVault,
        /// so the default "local" counts as Local. Any other text is reported as creating a
        /// recovery kit but shows neither a path nor a URL.
        /// </summary>
        [Description("Save Location. Available values are : None, Local, AzureKeyVault. Default value: None")]
        [Argument("save-location")]
        [JsonProperty(PropertyName = "save-location")]
        public string RecoveryKitSaveLocation { get; set; } = "local";

        /// <summary>
        /// Enum.GetName returns the member name, so the default is the text "Current". The trailing
        /// ToString on that string changes nothing.
        /// </summary>
        [Description("Type of release targetted when downloading the latest version. Available values are : Current, Beta, LTS. Default value: Current")]
        [Argument("release-type")]
        [JsonProperty(PropertyName = "release-type")]
        public string ReleaseType { get; set; } = Enum.GetName(typeof(SOLROTIA.Console.Common.Business.ReleaseType), SOLROTIA.Console.Common.Business.ReleaseType.Current).ToString();

        /// <summary>
        /// The default keeps its leading slash, and the summary prints it as it is.
        /// </summary>
        [Description("Web application name")]
        [Argument("web-application-name", "app-name")]
        [HiddenArgument("webApplicationName", "appName")]
        [JsonProperty(PropertyName = "web-application-name")]
        public string WebApplicationName { get; set; } = "/brarovan";

        /// <summary>
        /// Property initializers run before this body, so the flags assigned here are already true;
        /// assigning them again leaves the outcome the same.
        /// </summary>
        public InstallArguments()
        {
            this.EnableInternetAccess = true;
            this.EnableGravatar = true;
            this.BlockTorExitNodes = true;
            this.EnableTelemetry = true;
            this.EnablePushNotification = true;
            this.EnableServiceUpdateCheck = true;
            // Each instance gets its own new GUID. WebAppID is JsonIgnore, so an instance loaded
            // from a response file also gets a fresh id rather than a saved one.
            this.WebAppID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Defaults to false, so acceptance has to be given explicitly through the switch or the
        /// response file.
        /// </summary>
        [Description("Indicate that you have read and accepted the EULA")]
        [ArgumentNonValue("accept-eula")]
        [HiddenArgumentNonValue("acceptEula")]
        [JsonProperty(PropertyName = "accept-eula")]
        public bool AcceptEula { get; set; }

        [Description("Access URI")]
        [Argument("access-uri")]
        [JsonProperty(PropertyName = "access-uri")]
        public string AccessUri { get; set; }

        /// <summary>
        /// May stay null; GetNewAppSettingsDatabase turns null into an empty JSON array.
        /// </summary>
        [Description("Additional Access URIs")]
        [Argument("additional-access-uris")]
        [JsonProperty(PropertyName = "additional-access-uris")]
        public string[] AdditionalAccessUris { get; set; }

        [Description("Daldevel Server default administrator email")]
        [Argument("admin-email")]
        [HiddenArgument("adminEmail")]
        [JsonProperty(PropertyName = "admin-email")]
        public string AdministratorEmail { get; set; }

        [Description("Daldevel Server default administrator password")]
        [Argument("admin-password")]
        [HiddenArgument("adminPassword")]
        [JsonProperty(PropertyName = "admin-password")]
        [SensitiveInformation]
        public string AdministratorPassword { get; set; }

        [Description("Daldevel Server default administrator username")]
        [Argument("admin-username")]
        [HiddenArgument("adminUsername")]
        [JsonProperty(PropertyName = "admin-username")]
        public string AdministratorUsername { get; set; }

        /// <summary>
        /// Read-only view parsed from AppPoolIdentityTypeString on each access. It is JsonIgnore,
        /// so only the string form is saved in the response file.
        /// </summary>
        [JsonIgnore]
        public ProcessModelIdentityType AppPoolIdentityType
        {
            get
            {
                // Enum.TryParse without the ignore-case overload is case-sensitive. "LocalSystem"
                // yields LocalSystem, while "localsystem", null or empty text all fall back to
                // NetworkService.
                if (Enum.TryParse(this.AppPoolIdentityTypeString, out ProcessModelIdentityType temp))
                {
                    return temp;
                }
                return ProcessModelIdentityType.NetworkService;
            }
        }

        /// <summary>
        /// Raw text behind AppPoolIdentityType. No initializer, so it is null until set, which the
        /// getter above maps to NetworkService.
        /// </summary>
        [Description("Application Pool Identity Type. Choose between these value: LocalSystem, LocalService, NetworkService, SpecificUser, ApplicationPoolIdentity")]
        [Argument("app-pool-identity-type", "apit")]
        [HiddenArgument("appPoolIdentityType")]
        [JsonProperty(PropertyName = "app-pool-identity-type")]
        public string AppPoolIdentityTypeString { get; set; }

        [Description("Application Pool Name")]
        [Argument("app-pool-name", "apn")]
        [JsonProperty(PropertyName = "app-pool-name")]
        public string AppPoolName { get; set; }

        [Description("Application Pool Identity specific user password")]
        [Argument("app-pool-identity-password", "apip")]
        [HiddenArgument("appPoolIdentityPassword")]
        [SensitiveInformation]
        public string AppPoolPassword { get; set; }

        [Description("Application Pool Identity specific user name")]
        [Argument("app-pool-identity-username", "apiu")]
        [HiddenArgument("appPoolIdentityUsername")]
        [JsonProperty(PropertyName = "app-pool-identity-username")]
        public string AppPoolUserName { get; set; }

        [Description("Azure ClientID")]
        [Argument("azure-client-id", "client-id")]
        [JsonProperty(PropertyName = "azure-client-id")]
        public string AzureClientID { get; set; }

        [Description("Azure Client Secret")]
        [Argument("azure-client-secret", "client-secret")]
        [JsonProperty(PropertyName = "azure-client-secret")]
        [SensitiveInformation]
        public string AzureClientSecret { get; set; }

        [Description("Azure Key Vault Uri")]
        [Argument("azure-key-vault-uri", "key-vault-uri")]
        [JsonProperty(PropertyName = "azure-key-vault-uri")]
        public string AzureKeyVaultUri { get; set; }

        [Description("Azure TenantID")]
        [Argument("azure-tenant-id", "tenant-id")]
        [JsonProperty(PropertyName = "azure-tenant-id")]
        public string AzureTenantID { get; set; }

        [Description("Password for your backup encryption keys file")]
        [Argument("backup-keys-password", "keys-password")]
        [HiddenArgument("backupKeysPassword", "keysPassword", "encryption-keys-password", "ecp")]
        [JsonProperty(PropertyName = "backup-keys-password")]
        [SensitiveInformation]
        public string BackupEncryptionKeysPassword { get; set; }

        [Description("Path for your backup encryption keys file")]
        [Argument("backup-keys-path", "keys-path")]
        [HiddenArgument("backupKeysPath", "keysPath")]
        [JsonProperty(PropertyName = "backup-keys-path")]
        public string BackupEncryptionKeysPath { get; set; }

        /// <summary>
        /// JsonIgnore flag that only code sets; it never appears in a response file.
        /// </summary>
        [JsonIgnore]
        public bool BasicInstallation { get; set; }

        [Description("Certificate password")]
        [Argument("certificate-pwd")]
        [JsonProperty(PropertyName = "certificate-pwd")]
        public string CertificatePassword { get; set; }

        [Description("Certificate path")]
        [Argument("certificate-path")]
        [JsonProperty(PropertyName = "certificate-path")]
        public string CertificatePath { get; set; }

        [Description("Database console password")]
        [Argument("database-console-password", "db-console-password")]
        [HiddenArgument("databaseConsolePassword", "dbConsolePassword")]
        [JsonProperty(PropertyName = "database-console-password")]
        [SensitiveInformation]
        public string ConsoleDatabasePassword { get; set; }

        [Description("Database console login")]
        [Argument("database-console-username", "db-console-username")]
        [HiddenArgument("databaseConsoleUsername", "dbConsoleUsername")]
        [JsonProperty(PropertyName = "database-console-username")]
        public string ConsoleDatabaseUsername { get; set; }

        [Description("Custom Sql Properties")]
        [Argument("custom-sql-properties")]
        [JsonProperty(PropertyName = "custom-sql-properties")]
        public string[] CustomSqlProperties { get; set; }

        /// <summary>
        /// Nullable, so "not supplied" (null) stays distinct from an explicit 0 when the
        /// connection-string factory reads it. The pool sizes and retry settings below follow the
        /// same pattern.
        /// </summary>
        [Description("Database connection timeout")]
        [Argument("database-connection-timeout")]
        [JsonProperty("database-connection-timeout")]
        public int? DatabaseConnectionTimeout { get; set; }

        [Description("Database failover partner")]
        [Argument("database-failover-partner")]
        [JsonProperty("database-failover-partner")]
        public string DatabaseFailoverPartner { get; set; }

        [Description("Absolute path to the SQLite database file")]
        [Argument("database-file")]
        [JsonProperty(PropertyName = "database-file")]
        public string DatabaseFile { get; set; }

        [Description("Activate integrated security")]
        [ArgumentNonValue("database-integrated-security", "db-integrated-security")]
        [HiddenArgumentNonValue("databaseIntegratedSecurity", "dbIntegratedSecurity")]
        [JsonProperty(PropertyName = "database-integrated-security")]
        public bool DatabaseIntegratedSecurity { get; set; }

        [Description("Database max pool size")]
        [Argument("database-max-pool-size")]
        [JsonProperty("database-max-pool-size")]
        public int? DatabaseMaxPoolSize { get; set; }

        [Description("Database min pool size")]
        [Argument("database-min-pool-size")]
        [JsonProperty("database-min-pool-size")]
        public int? DatabaseMinPoolSize { get; set; }

        [Description("Database password for all connection types")]
        [Argument("database-password", "db-password")]
        [HiddenArgument("databasePassword", "dbPassword")]
        [JsonProperty(PropertyName = "database-password")]
        [SensitiveInformation]
        public string DatabasePassword { get; set; }

        [Description("Port of the host database server")]
        [Argument("database-port", "db-port")]
        [HiddenArgument("databasePort", "dbPort")]
        [JsonProperty(PropertyName = "database-port")]
        public int? DatabasePort { get; set; }

        [Description("Database retry count")]
        [Argument("database-retry-count")]
        [JsonProperty("database-retry-count")]
        public int? DatabaseRetryCount { get; set; }

        [Description("Database retry interval")]
        [Argument("database-retry-interval")]
        [JsonProperty("database-retry-interval")]
        public int? DatabaseRetryInterval { get; set; }

        /// <summary>
        /// Nullable bool on a non-value switch: null means the option was never set, which is not
        /// the same as false.
        /// </summary>
        [Description("Database trust server certificate")]
        [ArgumentNonValue("database-trust-server-ertificate")]
        [JsonProperty("database-trust-server-certificate")]
        public bool? DatabaseTrustServerCertificate { get; set; }

        /// <summary>
        /// No initializer, so it starts at the enum's zero value until a switch, the response file
        /// or the PostgreSql alias sets it.
        /// </summary>
        [Description("Database engine. Choose between these values: SqlServer, PostgreSql, Sqlite")]
        [Argument("database-type", "db-type")]
        [HiddenArgument("databaseType", "dbDatabaseType")]
        [JsonProperty(PropertyName = "database-type")]
        public DatabaseEngine DatabaseType { get; set; }

        [Description("Database use encrypted connection")]
        [ArgumentNonValue("database-use-encrypted-connection")]
        [JsonProperty("database-use-encrypted-connection")]
        public bool? DatabaseUseEncryptedConnection { get; set; }

        [Description("Database username for all connection types")]
        [Argument("database-username", "db-username")]
        [HiddenArgument("databaseUsername", "dbUsername")]
        [JsonProperty(PropertyName = "database-username")]
        public string DatabaseUserName { get; set; }

        [Description("Disable web.config encryption")]
        [ArgumentNonValue("disable-encrypt-config")]
        [HiddenArgumentNonValue("disableEncryptConfig")]
        [JsonProperty(PropertyName = "disable-encrypt-config")]
        public bool DisableEncryptConfig { get; set; }

        [Description("Disable https requirement")]
        [ArgumentNonValue("disable-https")]
        [HiddenArgumentNonValue("disableHttps")]
        [JsonProperty(PropertyName = "disable-https")]
        public bool DisableHttps { get; set; }

        /// <summary>
        /// Wins over EnableTelemetry: with both true, GetNewAppSettingsDatabase stores
        /// EnableTelemetry as false.
        /// </summary>
        [Description("Disable telemetry. Takes precedence over enable-telemetry: if both are specified, telemetry is disabled.")]
        [ArgumentNonValue("disable-telemetry")]
        [HiddenArgumentNonValue("disableTelemetry")]
        [JsonProperty(PropertyName = "disable-telemetry")]
        public bool DisableTelemetry { get; set; }

        [Description("Daldevel Server description")]
        [Argument("description", "d")]
        [JsonProperty("description")]
        public string SOLROTIAServerDescription { get; set; }

        [Description("Enable client certificate negotiation on the HTTPS endpoint (required by certificate-based security policy rules)")]
        [ArgumentNonValue("enable-client-certificate-negotiation", "eccn")]
        [HiddenArgumentNonValue("enableClientCertificateNegotiation")]
        [JsonProperty(PropertyName = "enable-client-certificate-negotiation")]
        public bool EnableClientCertificateNegotiation { get; set; }

        /// <summary>
        /// When true, ToString leaves out the General section with the server name and description.
        /// </summary>
        [JsonIgnore]
        public bool ExistingDatabaseHasAppSettings { get; set; }

        [Description("Daldevel Gateway server installer msi file")]
        [Argument("gateway-msi")]
        [JsonProperty(PropertyName = "gateway-msi")]
        public string GatewayMsiFilePath { get; set; }

        [Description("Daldevel Gateway server recording path")]
        [Argument("gateway-recording-path")]
        [JsonProperty(PropertyName = "gateway-recording-path")]
        public string GatewayRecordingPath { get; set; }

        [Description("Daldevel Gateway server release type. Available values are : Current and Beta. Default value: Current")]
        [Argument("gateway-release-type")]
        [JsonProperty(PropertyName = "gateway-release-type")]
        public string GatewayReleaseType { get; set; }

        [Description("Password for your imported encryption keys file")]
        [Argument("imported-keys-password")]
        [HiddenArgument("importedKeysPassword", "imported-encryption-keys-password", "iecp")]
        [JsonProperty(PropertyName = "imported-keys-password")]
        [SensitiveInformation]
        public string ImportedEncryptionKeysPassword { get; set; }

        [Description("Path for your imported backup encryption keys file")]
        [Argument("imported-keys-path", "keys-path")]
        [HiddenArgument("importedKeysPath", "keysPath", "imported-encryption-keys-file", "iecf")]
        [JsonProperty(PropertyName = "imported-keys-path")]
        public string ImportedEncryptionKeysPath { get; set; }

        /// <summary>
        /// Controls whether ToString adds the gateway details: name, description, source, ports and
        /// recording path.
        /// </summary>
        [Description("Install Daldevel Server")]
        [ArgumentNonValue("install-daldevel-gateway")]
        [JsonProperty(PropertyName = "install-daldevel-gateway")]
        public bool InstallDaldevelGateway { get; set; }

        /// <summary>
        /// Set only in code. ToString uses it together with integrated security to decide whether
        /// database credentials are listed.
        /// </summary>
        [JsonIgnore]
        public bool InstallSqlExpress { get; set; }

        [JsonIgnore]
        public string InstallVersion { get; set; }

        [Description("Indicate if the installation is a migration from SQL Datasource")]
        [ArgumentNonValue("migrate-sql-datasource")]
        [HiddenArgumentNonValue("migrateSqlDatasource")]
        [JsonProperty(PropertyName = "migrate-sql-datasource")]
        public bool IsSqlMigration { get; set; }

        [JsonIgnore]
        public bool KestrelInstallation { get; set; }

        [Description("Passwords file path")]
        [Argument("pwd-file-path")]
        [JsonProperty(PropertyName = "pwd-file-path")]
        public string PasswordsFilePath { get; set; }

        /// <summary>
        /// Alias that shares storage with DatabaseType instead of keeping its own field, so the
        /// getter always reflects the current engine.
        /// </summary>
        [Description("Deprecated alias for --database-type=PostgreSql")]
        [ArgumentNonValue("postgresql")]
        [HiddenArgumentNonValue("postgreSql")]
        public bool PostgreSql
        {
            get
            {
                return this.DatabaseType == DatabaseEngine.PostgreSql;
            }
            set
            {
                // Only true has an effect. Setting false on an instance whose DatabaseType is
                // PostgreSql leaves it PostgreSql, and the getter keeps returning true.
                if (value)
                {
                    this.DatabaseType = DatabaseEngine.PostgreSql;
                }
            }
        }

        [Description("Suppress all confirmation message")]
        [ArgumentNonValue("quiet", "q")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }

        [Description("Include password when exporting response file in the recovery kit")]
        [ArgumentNonValue("response-file-include-password")]
        [JsonProperty(PropertyName = "response-file-include-password")]
        public bool RecoveryKitResponseTypeIncludePassword { get; set; }

        [Description("Database scheduler password")]
        [Argument("database-scheduler-password", "db-scheduler-password")]
        [HiddenArgument("databaseSchedulerPassword", "dbSchedulerPassword")]
        [JsonProperty(PropertyName = "database-scheduler-password")]
        [SensitiveInformation]
        public string SchedulerDatabasePassword { get; set; }

        [Description("Database scheduler login")]
        [Argument("database-scheduler-username", "db-scheduler-username")]
        [HiddenArgument("databaseSchedulerUsername", "dbSchedulerUsername")]
        [JsonProperty(PropertyName = "database-scheduler-username")]
        public string SchedulerDatabaseUsername { get; set; }

        /// <summary>
        /// Read-only view parsed from ServiceAccountString on each access. Like the app pool
        /// identity, the parse is case-sensitive.
        /// </summary>
        [JsonIgnore]
        public ServiceAccount ServiceAccount
        {
            get
            {
                // "NetworkService" parses to NetworkService, while null, empty or differently
                // cased text such as "user" falls back to LocalService.
                if (Enum.TryParse(this.ServiceAccountString, out ServiceAccount temp))
                {
                    return temp;
                }
                return ServiceAccount.LocalService;
            }
        }

        /// <summary>
        /// Raw text for the scheduler account. ToString shows this string and compares it to "User"
        /// to decide whether to list the user name.
        /// </summary>
        [Description("Type of account for the scheduler service. Available values are: LocalService, NetworkService, LocalSystem, User")]
        [Argument("service-account", "sa")]
        [HiddenArgument("serviceAccount")]
        [JsonProperty(PropertyName = "service-account")]
        public string ServiceAccountString { get; set; }

        [Description("Password for the scheduler service when necessary")]
        [Argument("service-password", "sp")]
        [HiddenArgument("servicePassword")]
        [SensitiveInformation]
        public string ServicePassword { get; set; }

        [Description("User name for the scheduler service when necessary")]
        [Argument("service-user", "su")]
        [HiddenArgument("serviceUser")]
        [JsonProperty(PropertyName = "service-user")]
        public string ServiceUserName { get; set; }

        /// <summary>
        /// Path to a local install zip; per its description, an empty value means the latest
        /// version is downloaded.
        /// </summary>
        [Description("Path to a local install zip file. Leave empty to download latest version.")]
        [Argument("install-zip", "i", "zip")]
        [HiddenArgument("installZip")]
        [JsonProperty(PropertyName = "install-zip")]
        public string SourceZipPath { get; set; }

        [Description("Database vault password")]
        [Argument("database-vault-password", "db-vault-password")]
        [HiddenArgument("databaseVaultPassword", "dbVaultPassword")]
        [JsonProperty(PropertyName = "database-vault-password")]
        [SensitiveInformation]
        public string VaultDatabasePassword { get; set; }

        [Description("Database vault login")]
        [Argument("database-vault-username", "db-vault-username")]
        [HiddenArgument("databaseVaultUsername", "dbVaultUsername")]
        [JsonProperty(PropertyName = "database-vault-username")]
        public string VaultDatabaseUsername { get; set; }

        /// <summary>
        /// Excluded from JSON, so the constructor's GUID is the only source unless code assigns
        /// another value. The value is written into app settings.
        /// </summary>
        [JsonIgnore]
        public string WebAppID { get; set; }

        [Description("Certificate thumbprint for a new website. If not provided a self-signed certificate will be generated.")]
        [Argument("website-certificate")]
        [JsonProperty(PropertyName = "website-certificate")]
        public string WebsiteCertificateThumbprint { get; set; }

        [Description("Host name for the new website binding.")]
        [Argument("website-host-name")]
        [JsonProperty(PropertyName = "website-host-name")]
        public string WebsiteHostName { get; set; }

        [Description("Ip Address for the new website binding. Default value is * for all unassigned")]
        [Argument("website-ip-address")]
        [JsonProperty(PropertyName = "website-ip-address")]
        public string WebsiteIpAddress { get; set; }

        [Description("Daldevel Server website name")]
        [Argument("solrotia-website-name", "website")]
        [HiddenArgument("solrotiaWebsiteName")]
        [JsonProperty(PropertyName = "solrotia-website-name")]
        public string WebsiteName { get; set; }

        [Description("Port for the new website binding. Default value is 443")]
        [Argument("website-port")]
        [JsonProperty(PropertyName = "website-port")]
        public int WebsitePort { get; set; }

        [Description("Protocol for the new website binding. Value can be either http or https. Default value is https")]
        [Argument("website-protocol")]
        [JsonProperty(PropertyName = "website-protocol")]
        public string WebsiteProtocol { get; set; }

        /// <summary>
        /// Connection string of these database options, with the given credentials in place of
        /// the shared ones when they are set.
        /// </summary>
        public string BuildConnectionString(string username, string password)
        {
            // Hands this whole instance to the factory along with the two credentials, so the
            // engine, host, port, SSL mode, pool and retry options all come from the current
            // property values.
            return ConnectionStringFactory.BuildConnectionString(ConnectionStringFactory.CreateConnectionStringParameters(this, username, password));
        }

        /// <summary>
        /// A blank or whitespace-only SOLROTIAPath resolves to the process working directory, which
        /// makes the result depend on where the console was started from. Any other value is
        /// expanded to a full path.
        /// </summary>
        public string GetSolrotiaFullPath()
        {
            // SOLROTIAPath is inherited from the base arguments class. Whitespace-only text counts
            // as blank here, so "   " also resolves to the current directory.
            if (!string.IsNullOrWhiteSpace(this.SOLROTIAPath))
            {
                return FileUtils.GetFullPath(this.SOLROTIAPath);
            }
            else
            {
                return Directory.GetCurrentDirectory();
            }
        }

        /// <summary>
        /// Builds the app settings for a new database. It starts from initialized defaults and then
        /// applies the values from this instance, returning the manager's collection.
        /// </summary>
        public IEnumerable<AppSetting> GetNewAppSettingsDatabase()
        {
            // The migration flag is passed into initialization and is also stored below as
            // AuthenticationWithDatabase, so both depend on the same option.
            AppSettingsManager appSettings = new AppSettingsManager().InitializeAppSettingsValues(IsSqlMigration);

            appSettings.SetAppSetting("ServerName", SOLROTIAServerName);
            appSettings.SetAppSetting("ServerDescription", SOLROTIAServerDescription);
            // The stored settings are the opposite of the disable switches: DisableHttps false
            // gives ForceHttps true, and DisableEncryptConfig false gives EncryptConfiguration
            // true.
            appSettings.SetAppSetting("ForceHttps", !DisableHttps);
            appSettings.SetAppSetting("EncryptConfiguration", !DisableEncryptConfig);

            appSettings.SetAppSetting("ReleaseType", this.ReleaseType);

            appSettings.SetAppSetting("EnableInternetAccess", EnableInternetAccess);
            appSettings.SetAppSetting("EnableGravatar", EnableGravatar);
            appSettings.SetAppSetting("EnablePwned", EnablePwned);
            appSettings.SetAppSetting("BlockTorExitNodes", BlockTorExitNodes);
            appSettings.SetAppSetting("EnablePushNotification", EnablePushNotification);
            appSettings.SetAppSetting("EnableCheckUpdates", EnableServiceUpdateCheck);
            // Worked cases: enable true with disable false gives true; enable true with disable
            // true gives false; enable false gives false whatever the disable switch says.
            appSettings.SetAppSetting("EnableTelemetry", EnableTelemetry && !DisableTelemetry);

            appSettings.SetAppSetting("AccessUri", AccessUri);
            // Stored as JSON text. A null array becomes "[]", and a two-entry array becomes a JSON
            // array string holding both entries in order.
            appSettings.SetAppSetting("AdditionalAccessUris", JsonConvert.SerializeObject(AdditionalAccessUris ?? Array.Empty<string>()));
            appSettings.SetAppSetting("AuthenticationWithDatabase", IsSqlMigration);
            appSettings.SetAppSetting("WebAppID", WebAppID);

            // A key pair is generated on every call and nothing here keeps it, so the returned
            // settings are the only place this call's gateway keys end up.
            Daldevel.Server.Helpers.RsaKeyHelper.RsaKeyPair rsaKeyPair = GenerateDaldevelGatewayKeyPair();
            appSettings.SetAppSetting("GatewayPrivateKey", rsaKeyPair.PrivateKey);
            appSettings.SetAppSetting("GatewayPublicKey", rsaKeyPair.PublicKey);

            return appSettings.AppSettings;
        }

        /// <summary>
        /// Builds the confirmation summary section by section with localized labels, with a blank
        /// line between sections. The administrator password and the encryption-keys password print
        /// a fixed mask instead of their values.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // A database that already has app settings keeps its own name and description, so the
            // General section is left out.
            if (!this.ExistingDatabaseHasAppSettings)
            {
                stringBuilder.AppendLine(Daldevel.RemoteDesktopManager.Properties.UIResources.lblGeneral);
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblName}: {this.SOLROTIAServerName}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblDescription}: {this.SOLROTIAServerDescription}");
                stringBuilder.AppendLine();
            }
            stringBuilder.AppendLine(Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabase);
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblServer}: {this.DatabaseHost}");
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabase}: {this.DatabaseName}");
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblIntegratedSecurity}: {this.DatabaseIntegratedSecurity.ToYesNoString()}");
            // Encryption at rest is only shown for a SQL datasource migration.
            if (this.IsSqlMigration)
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblActivateEncryptionAtRest}: {this.EncryptDataAtRest.ToYesNoString()}");
            }
            // The database user lines appear only when SQL Express is being installed and
            // integrated security is off.
            if (this.InstallSqlExpress && !this.DatabaseIntegratedSecurity)
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblUserName}: {this.DatabaseUserName}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblPassword}: {this.DatabasePassword}");
            }
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Daldevel.RemoteDesktopManager.Properties.UIResources.lblIISSettings);
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblWebsite}: {this.WebsiteName}");
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblWebApplication}: {this.WebApplicationName}");
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallationDestination);
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallationPath}: {this.SOLROTIAPath}");
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Daldevel.RemoteDesktopManager.Properties.UIResources.lblSchedulerStatus);
            // With the scheduler on, the account text is shown, plus the user name when the
            // account is exactly "User". With it off, only the yes/no line is shown.
            if (this.InstallScheduler)
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblServiceAccount}: {this.ServiceAccountString}");
                // Ordinal comparison with the enum name, so "user" in lower case does not print
                // the user line.
                if (this.ServiceAccountString == ServiceAccount.User.ToString())
                {
                    stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblUser}: {this.ServiceUserName}");
                }
            }
            else
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallScheduler}: {this.InstallScheduler.ToYesNoString()}");
            }
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(StaticResources.DaldevelGateway);
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallDaldevelGateway}: {this.InstallDaldevelGateway.ToYesNoString()}");
            // Gateway details appear only when the gateway is installed; otherwise the section
            // shows just the yes/no line.
            if (this.InstallDaldevelGateway)
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblServerName}: {this.GatewayServerName}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblServerDescription}: {this.GatewayServerDescription}");
                // With no MSI path given, the summary shows the version that would be downloaded;
                // otherwise it shows the MSI path.
                if (string.IsNullOrWhiteSpace(this.GatewayMsiFilePath))
                {
                    // Parsing ignores case, so "current" maps to Current. Null or unknown text
                    // also falls back to Current.
                    SOLROTIA.Console.Common.Business.ReleaseType releaseType = Enum.TryParse(GatewayReleaseType, true, out SOLROTIA.Console.Common.Business.ReleaseType result) ? result : SOLROTIA.Console.Common.Business.ReleaseType.Current;
                    // This looks up the latest version when the summary is built. If the lookup
                    // returns null, the null-conditional leaves the version blank instead of
                    // throwing.
                    stringBuilder.AppendLine($"    {Daldevel.RemoteDesktopManager.Properties.UIResources.lblDownload}: {GatewayVersionRepository.GetLatestVersion(releaseType)?.Version}");
                }
                else
                {
                    stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallFromMsi}: {this.GatewayMsiFilePath}");
                }
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblHttpListeningPort}: {this.GatewayHttpListenerPort}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblTcpListeningPort}: {this.GatewayTcpListenerPort}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblRecordingStoragePath}: {this.GatewayRecordingPath}");
            }
            stringBuilder.AppendLine();
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblRecoveryKit}");
            // Any value other than None, compared without case, is reported as creating a recovery
            // kit. That includes null, since string.Equals with null is false.
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblCreateRecoveryKit}: {(!string.Equals(this.RecoveryKitSaveLocation, "None", StringComparison.InvariantCultureIgnoreCase)).ToYesNoString()}");
            // Only the Local location shows the kit path, the include-password choice and the
            // masked keys password. That case adds an extra blank line before the closing one
            // below.
            if (string.Equals(this.RecoveryKitSaveLocation, "Local", StringComparison.InvariantCultureIgnoreCase))
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblPath}: {this.CreateRecoveryKitPath}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblIncludePassword}: {(this.RecoveryKitResponseTypeIncludePassword).ToYesNoString()}");
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblEncryptionKeys} - {Daldevel.RemoteDesktopManager.Properties.UIResources.lblPassword}: ******");
                stringBuilder.AppendLine();
            }
            // For Azure Key Vault only the vault URI is printed; client credentials are not shown.
            if (string.Equals(this.RecoveryKitSaveLocation, "AzureKeyVault", StringComparison.InvariantCultureIgnoreCase))
            {
                stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.StaticResources.Url}: {this.AzureKeyVaultUri}");
            }
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Daldevel.RemoteDesktopManager.Properties.UIResources.lblBrarovanUser);
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblUserName}: {this.AdministratorUsername}");
            stringBuilder.AppendLine($"{Daldevel.RemoteDesktopManager.Properties.UIResources.lblPassword}: ******");
            stringBuilder.AppendLine();
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Keeps generating 2048-bit RSA pairs until one passes both the private-key and public-key
        /// validation. There is no attempt cap, so the loop ends only when a pair validates.
        /// </summary>
        private Daldevel.Server.Helpers.RsaKeyHelper.RsaKeyPair GenerateDaldevelGatewayKeyPair()
        {
            Daldevel.Server.Helpers.RsaKeyHelper.RsaKeyPair rsaKeyPair;

            do
            {
                // A new pair is drawn on each pass. Because || short-circuits, the public key is
                // only validated once the private key has passed.
                rsaKeyPair = SOLROTIA.Console.Common.Business.Helper.RsaKeyHelper.GenerateKeyPair(2048);
            }
            while (!SOLROTIA.Console.Common.Business.Helper.RsaKeyHelper.ValidatePrivateKey(rsaKeyPair.PrivateKey) || !SOLROTIA.Console.Common.Business.Helper.RsaKeyHelper.ValidatePublicKey(rsaKeyPair.PublicKey));

            return rsaKeyPair;
        }
    }
}
