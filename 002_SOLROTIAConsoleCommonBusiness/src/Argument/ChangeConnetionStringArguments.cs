/*
 * Holds the options of a change-connection-string command. Each property carries a command-line
 * name, usually with a short alias, plus a help description and a JSON key, so the same settings
 * can be described for the command line and for JSON. The options cover server, pool, retry and
 * certificate settings, a port and SSL mode described for PostgreSQL, and a file path described
 * for SQLite. Value-type options are nullable, so one left unset stays null and can be told apart
 * from an explicit false or zero. Credentials come as a main UserId and Password pair plus
 * optional console, scheduler and vault pairs.
 */
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class ChangeConnetionStringArguments : SOLROTIACommandArguments
    {
        #region Properties

        /// <summary>
        /// Each password in the console, scheduler and vault pairs is tagged SensitiveInformation,
        /// like the main Password, while its matching username is not.
        /// </summary>
        [Argument("console-password", "cp")]
        [Description("Specific password used by the console")]
        [JsonProperty(PropertyName = "console-password")]
        [SensitiveInformation]
        public string ConsoleSpecificPassword { get; set; }

        [Argument("console-username", "cu")]
        [Description("Specific username used by the console")]
        [JsonProperty(PropertyName = "console-username")]
        public string ConsoleSpecificUsername { get; set; }

        /// <summary>
        /// An array, so several extra SQL properties can be passed under one option.
        /// </summary>
        [Description("Custom Sql Properties")]
        [Argument("custom-sql-properties")]
        [JsonProperty(PropertyName = "custom-sql-properties")]
        public string[] CustomSqlProperties { get; set; }

        [Argument("database", "d")]
        [Description("Database name")]
        [JsonProperty(PropertyName = "database")]
        public string Database { get; set; }

        /// <summary>
        /// Described as the SQLite database file and expected to be an absolute path.
        /// </summary>
        [Argument("database-file")]
        [Description("Absolute path to the SQLite database file")]
        [JsonProperty(PropertyName = "database-file")]
        public string DatabaseFile { get; set; }

        /// <summary>
        /// Declared with ArgumentNonValue, as are IntegratedSecurity and TrustServerCertificate.
        /// The command-line name encryptedConnection differs from the JSON key
        /// encrypted-connection, so renaming one does not rename the other.
        /// </summary>
        [ArgumentNonValue("encryptedConnection", "e")]
        [Description("Indicate if the database connection needs to use SSL to encrypt data")]
        [JsonProperty(PropertyName = "encrypted-connection")]
        public bool? EncryptedConnection { get; set; }

        /// <summary>
        /// A nullable enum: null means no engine was given, which is distinct from every listed
        /// engine.
        /// </summary>
        [Argument("database-type", "dt")]
        [Description("Database engine: SqlServer, PostgreSql, or Sqlite")]
        [JsonProperty(PropertyName = "database-type")]
        public DatabaseEngine? Engine { get; set; }

        [Argument("failoverPartner", "f")]
        [Description("Name or address of a partner server in case the primary server is down")]
        [JsonProperty(PropertyName = "failover-partner")]
        public string FailoverPartner { get; set; }

        [Argument("host", "h")]
        [Description("Name or address of the host SQL server instance")]
        [JsonProperty(PropertyName = "host")]
        public string Host { get; set; }

        [ArgumentNonValue("integratedSecurity", "i")]
        [Description("Indicate if the current Windows account credentials are used for authentication")]
        [JsonProperty(PropertyName = "integrated-security")]
        public bool? IntegratedSecurity { get; set; }

        /// <summary>
        /// Pool limits are two separate nullable options, so either can be supplied without the
        /// other.
        /// </summary>
        [Argument("maxPoolSize", "max")]
        [Description("Maximum number of connetions in the connection pool")]
        [JsonProperty(PropertyName = "max-pool-size")]
        public int? MaxPoolSize { get; set; }

        [Argument("minPoolSize", "min")]
        [Description("Minimium number of connetions in the connetion pool")]
        [JsonProperty(PropertyName = "min-pool-size")]
        public int? MinPoolSize { get; set; }

        [Argument("password", "p")]
        [Description("SQL server account password")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }

        [Argument("port")]
        [Description("PostgreSQL port")]
        [JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

        /// <summary>
        /// Uses its own DatabaseSslMode enum, separate from the boolean EncryptedConnection flag,
        /// and both can be set on the same arguments object.
        /// </summary>
        [Argument("database-ssl-mode", "db-ssl-mode")]
        [Description("PostgreSQL SSL mode: Disable, Allow, Prefer, Require, VerifyCA, VerifyFull")]
        [JsonProperty(PropertyName = "database-ssl-mode")]
        public DatabaseSslMode? PostgreSqlSslMode { get; set; }

        /// <summary>
        /// RetryCount and RetryInterval apply to reconnection after an idle connection fails. The
        /// interval, like Timeout, is in seconds.
        /// </summary>
        [Argument("retryCount", "rc")]
        [Description("Number of reconnections attempt for idle connection failure")]
        [JsonProperty(PropertyName = "retry-count")]
        public int? RetryCount { get; set; }

        [Argument("retryInterval", "ri")]
        [Description("Amount of time (in seconds) between each reconnection attempt for idle connection failure")]
        [JsonProperty(PropertyName = "retry-interval")]
        public int? RetryInterval { get; set; }

        [Argument("scheduler-password", "sp")]
        [Description("Specific password used by the scheduler")]
        [JsonProperty(PropertyName = "scheduler-password")]
        [SensitiveInformation]
        public string SchedulerSpecificPassword { get; set; }

        [Argument("scheduler-username", "su")]
        [Description("Specific username used by the scheduler")]
        [JsonProperty(PropertyName = "scheduler-username")]
        public string SchedulerSpecificUserName { get; set; }

        [Argument("timeout", "t")]
        [Description("Length of time (in seconds) to wait for response from the server")]
        [JsonProperty(PropertyName = "timeout")]
        public int? Timeout { get; set; }

        [ArgumentNonValue("trustServerCertificate", "trust")]
        [Description("Indicate bypass of the certificate chain to validate trust")]
        [JsonProperty(PropertyName = "trust-server-certificate")]
        public bool? TrustServerCertificate { get; set; }

        [Argument("user-id", "u")]
        [Description("SQL server account User Id")]
        [JsonProperty(PropertyName = "user-id")]
        public string UserId { get; set; }

        [Argument("vault-password", "vp")]
        [Description("Specific password used by the vault")]
        [JsonProperty(PropertyName = "vault-password")]
        [SensitiveInformation]
        public string VaultSpecificPassword { get; set; }

        [Argument("vault-username", "vu")]
        [Description("Specific username used by the vault")]
        [JsonProperty(PropertyName = "vault-username")]
        public string VaultSpecificUsername { get; set; }

        #endregion Properties
    }
}
