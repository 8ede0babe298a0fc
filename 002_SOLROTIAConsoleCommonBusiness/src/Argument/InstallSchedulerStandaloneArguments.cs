/*
 * Collects the options for a standalone scheduler installation: the service account and its
 * credentials, EULA and quiet flags, the backup encryption key file and its password, and database
 * connection settings with separate console and scheduler logins. It also holds the release type,
 * the installation path and the source zip. Each property is tagged with its argument names, its
 * JSON key and a description, and the password properties also carry SensitiveInformation.
 * Connection tuning values start from fixed defaults, so they hold usable numbers even when they
 * are not passed. ToString turns a subset of these values into a sectioned summary.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Extensions;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ServiceProcess;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Repeats the service account, credential and EULA properties of InstallSchedulerArguments
    /// with the same names and JSON keys, and exposes them through the same two interfaces.
    /// </summary>
    public class InstallSchedulerStandaloneArguments : SOLROTIACommandArguments, IServiceAccountParameters, IAcceptEula
    {
        [Description("Type of account for the scheduler service. Available values are: LocalService, NetworkService, LocalSystem or User")]
        [Argument("service-account", ["sa"])]
        [HiddenArgument("serviceAccount")]
        [JsonProperty(PropertyName = "service-account")]
        public string ServiceAccountString { get; set; }
        /// <summary>
        /// Parsed the same way as in the scheduler-only arguments: case-sensitive, numeric text
        /// accepted, and null or unknown text gives LocalService.
        /// </summary>
        [JsonIgnore]
        public ServiceAccount ServiceAccount => Enum.TryParse(ServiceAccountString, out ServiceAccount value) ? value : default;
        [Description("Password for the scheduler service when necessary")]
        [Argument("service-password", ["sp"])]
        [HiddenArgument("servicePassword")]
        [JsonProperty(PropertyName = "service-password")]
        [SensitiveInformation]
        public string ServicePassword { get; set; }
        [Description("User name for the scheduler service when necessary")]
        [Argument("service-user", ["su"])]
        [HiddenArgument("serviceUser")]
        [JsonProperty(PropertyName = "service-user")]
        public string ServiceUserName { get; set; }

        [ArgumentNonValue("accept-eula", [])]
        [HiddenArgumentNonValue("acceptEula")]
        [Description("Indicate that you have read and accepted the EULA")]
        [JsonProperty(PropertyName = "accept-eula")]
        public bool AcceptEula { get; set; }

        /// <summary>
        /// Unlike the service options, the key file options list several hidden alternative
        /// spellings each, and all of them land on the same property.
        /// </summary>
        [Description("Password for your backup encryption keys file")]
        [Argument("backup-keys-password", ["keys-password"])]
        [HiddenArgument("backupKeysPassword", ["keysPassword", "encryption-keys-password", "ecp"])]
        [JsonProperty(PropertyName = "backup-keys-password")]
        [SensitiveInformation]
        public string BackupEncryptionKeysPassword { get; set; }
        [Description("Path for your backup encryption keys file")]
        [Argument("backup-keys-path", ["keys-path"])]
        [HiddenArgument("backupKeysPath", ["keysPath", "encryption-keys-file", "ecf"])]
        [JsonProperty(PropertyName = "backup-keys-path")]
        public string BackupEncryptionKeysPath { get; set; }
        [Description("Database console password")]
        [Argument("database-console-password", ["db-console-password"])]
        [HiddenArgument("databaseConsolePassword", ["dbConsolePassword"])]
        [JsonProperty(PropertyName = "database-console-password")]
        [SensitiveInformation]
        public string ConsoleDatabasePassword { get; set; }
        [Description("Database console login")]
        [Argument("database-console-username", ["db-console-username"])]
        [HiddenArgument("databaseConsoleUsername", ["dbConsoleUsername"])]
        [JsonProperty(PropertyName = "database-console-username")]
        public string ConsoleDatabaseUsername { get; set; }
        /// <summary>
        /// Stays null when it is not supplied; each entry is kept exactly as given, with no
        /// splitting or checking in this class.
        /// </summary>
        [Description("Custom Sql Properties")]
        [Argument("custom-sql-properties")]
        [JsonProperty(PropertyName = "custom-sql-properties")]
        public string[] CustomSqlProperties { get; set; }
        /// <summary>
        /// A non-nullable enum, so when the argument is absent it holds the enum's zero value
        /// rather than a "not set" state; the same holds for DatabaseType below.
        /// </summary>
        [Description("Authentication type to connect to the database")]
        [Argument("db-authentication-type")]
        [HiddenArgument("dbAuthenticationType")]
        [JsonProperty(PropertyName = "db-authentication-type")]
        public DatabaseAuthenticationType DatabaseAuthenticationType { get; set; }
        [Description("Database failover partner")]
        [Argument("database-failover-partner")]
        [JsonProperty("database-failover-partner")]
        public string DatabaseFailoverPartner { get; set; }
        [Description("SQLite database file path")]
        [Argument("database-file")]
        [HiddenArgument("databaseFile")]
        [JsonProperty(PropertyName = "database-file")]
        public string DatabaseFile { get; set; }
        [Description("Database host server")]
        [Argument("database-host", ["db-host"])]
        [HiddenArgument("databaseHost", ["dbHost"])]
        [JsonProperty(PropertyName = "database-host")]
        public string DatabaseHost { get; set; }
        /// <summary>
        /// A plain bool, so an absent flag reads as false; compare the nullable trust-certificate
        /// and encryption flags further down.
        /// </summary>
        [Description("Activate integrated security")]
        [ArgumentNonValue("database-integrated-security", ["db-integrated-security"])]
        [HiddenArgumentNonValue("databaseIntegratedSecurity", ["dbIntegratedSecurity"])]
        [JsonProperty(PropertyName = "database-integrated-security")]
        public bool DatabaseIntegratedSecurity { get; set; }
        /// <summary>
        /// Starts at 0 when not passed, next to a maximum that starts at 100 below.
        /// </summary>
        [Description("Database min pool size")]
        [Argument("database-min-pool-size")]
        [JsonProperty("database-min-pool-size")]
        public int DatabaseMinPoolSize { get; set; }
        [Description("Database max pool size")]
        [Argument("database-max-pool-size")]
        [JsonProperty("database-max-pool-size")]
        public int DatabaseMaxPoolSize { get; set; } = 100;
        /// <summary>
        /// The timeout starts at 15, and the retry count and interval below both start at 1, so a
        /// run without these arguments still carries these numbers rather than zeros.
        /// </summary>
        [Description("Database connection timeout")]
        [Argument("database-connection-timeout")]
        [JsonProperty("database-connection-timeout")]
        public int DatabaseConnectionTimeout { get; set; } = 15;
        [Description("Database retry count")]
        [Argument("database-retry-count")]
        [JsonProperty("database-retry-count")]
        public int DatabaseRetryCount { get; set; } = 1;
        [Description("Database retry interval")]
        [Argument("database-retry-interval")]
        [JsonProperty("database-retry-interval")]
        public int DatabaseRetryInterval { get; set; } = 1;
        [Description("Database name")]
        [Argument("database-name", ["db-name"])]
        [HiddenArgument("databaseName", ["dbName"])]
        [JsonProperty(PropertyName = "database-name")]
        public string DatabaseName { get; set; }
        /// <summary>
        /// Described as applying to all connection types, alongside the separate console and
        /// scheduler logins kept elsewhere in this class.
        /// </summary>
        [Description("Database password for all connection types")]
        [Argument("database-password", ["db-password"])]
        [HiddenArgument("databasePassword", ["dbPassword"])]
        [JsonProperty(PropertyName = "database-password")]
        [SensitiveInformation]
        public string DatabasePassword { get; set; }
        /// <summary>
        /// Nullable even though it is a non-value flag, so null (not passed) stays distinct from an
        /// explicit false, for example one read from JSON; the encrypted-connection flag below
        /// works the same way.
        /// </summary>
        [Description("Database trust server certificate")]
        [ArgumentNonValue("database-trust-server-certificate")]
        [JsonProperty("database-trust-server-certificate")]
        public bool? DatabaseTrustServerCertificate { get; set; }
        [Description("Database engine")]
        [Argument("database-type")]
        [HiddenArgument("databaseType")]
        [JsonProperty(PropertyName = "database-type")]
        public DatabaseEngine DatabaseType { get; set; }
        [Description("Database use encrypted connection")]
        [ArgumentNonValue("database-use-encrypted-connection")]
        [JsonProperty("database-use-encrypted-connection")]
        public bool? DatabaseUseEncryptedConnection { get; set; }
        [Description("Database username for all connection types")]
        [Argument("database-username", ["db-username"])]
        [HiddenArgument("databaseUsername", ["dbUsername"])]
        [JsonProperty(PropertyName = "database-username")]
        public string DatabaseUserName { get; set; }
        [Argument("installation-path")]
        [HiddenArgument("installationPath")]
        [Description("Installation path")]
        [JsonProperty(PropertyName = "installation-path")]
        public string InstallationPath { get; set; }
        [ArgumentNonValue("quiet", ["q"])]
        [Description("Suppress all confirmation message")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
        /// <summary>
        /// Kept as free text rather than an enum, so the value is not checked here.
        /// </summary>
        [Description("Type of release targetted when downloading the latest version. Available values are : Current, Beta, LTS. Default value: Current")]
        [Argument("release-type")]
        [JsonProperty(PropertyName = "release-type")]
        public string ReleaseType { get; set; }
        /// <summary>
        /// The scheduler login is stored apart from the console login above, each with its own user
        /// name and password.
        /// </summary>
        [Description("Database scheduler password")]
        [Argument("database-scheduler-password", ["db-scheduler-password"])]
        [HiddenArgument("databaseSchedulerPassword", ["dbSchedulerPassword"])]
        [JsonProperty(PropertyName = "database-scheduler-password")]
        [SensitiveInformation]
        public string SchedulerDatabasePassword { get; set; }
        [Description("Database scheduler login")]
        [Argument("database-scheduler-username", ["db-scheduler-username"])]
        [HiddenArgument("databaseSchedulerUsername", ["dbSchedulerUsername"])]
        [JsonProperty(PropertyName = "database-scheduler-username")]
        public string SchedulerDatabaseUsername { get; set; }
        [Argument("zip-path")]
        [HiddenArgument("zipPath")]
        [Description("Zip path of the installation file")]
        [JsonProperty(PropertyName = "zip-path")]
        public string SourceZipPath { get; set; }

        /// <summary>
        /// Builds three sections separated by empty lines: scheduler service, database and
        /// installation destination. The user line is added only when the raw account text is
        /// exactly "User", and no password, login or key file value is written.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(UIResources.lblSchedulerStatus);
            sb.AppendLine($"{UIResources.lblServiceAccount}: {ServiceAccountString}");
            if (ServiceAccountString == nameof(ServiceAccount.User))
            {
                sb.AppendLine($"{UIResources.lblUser}: {ServiceUserName}");
            }
            // AppendLine with an empty string writes only a line break, which leaves a blank line
            // between sections.
            sb.AppendLine(string.Empty);
            // lblDatabase serves both as the section heading here and as the label for the
            // database name two lines down.
            sb.AppendLine(UIResources.lblDatabase);
            sb.AppendLine($"{UIResources.lblServer}: {DatabaseHost}");
            sb.AppendLine($"{UIResources.lblDatabase}: {DatabaseName}");
            // The bool goes through ToYesNoString instead of being printed as True or False.
            sb.AppendLine($"{UIResources.lblIntegratedSecurity}: {DatabaseIntegratedSecurity.ToYesNoString()}");
            sb.AppendLine(string.Empty);
            sb.AppendLine(UIResources.lblInstallationDestination);
            sb.AppendLine($"{UIResources.lblInstallationPath}: {InstallationPath}");
            sb.AppendLine(string.Empty);
            return sb.ToString();
        }
    }
}
