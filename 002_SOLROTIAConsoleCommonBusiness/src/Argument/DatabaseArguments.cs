/*
 * Holds the database connection options a console command accepts: engine type, host, credentials,
 * pooling, retry, timeout and encryption settings. Each option maps both to a command-line
 * argument through its attribute and to a JSON key through JsonProperty. Most optional settings
 * are nullable, so an option that was never given stays null instead of becoming false or zero.
 * The PostgreSql flag has no storage of its own; it reads and writes DatabaseType, which keeps the
 * two consistent. Password is marked sensitive, so the base class's ToJson blanks it unless the
 * caller asks to keep it.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Extensions;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class DatabaseArguments : SOLROTIACommandArguments
    {
        [Description("Indicate that you have read and accepted the EULA")]
        [ArgumentNonValue("accept-eula")]
        [HiddenArgumentNonValue("acceptEula")]
        [JsonProperty(PropertyName = "accept-eula")]
        public bool AcceptEula { get; set; }

        /// <summary>
        /// Carries no argument or JsonProperty attribute, so Json.NET serializes it under its
        /// property name. The MemberwiseClone in the base class shares this same instance rather
        /// than copying it.
        /// </summary>
        public ConnectionStringParameters ConnectionStringParameters { get; set; }

        [Argument("database", "d")]
        [Description("Database name")]
        [JsonProperty(PropertyName = "database")]
        public string Database { get; set; }

        [Argument("database-file")]
        [Description("Absolute path to the SQLite database file")]
        [JsonProperty(PropertyName = "database-file")]
        public string DatabaseFile { get; set; }

        /// <summary>
        /// Nullable: null means no engine was chosen. It can also be set indirectly through the
        /// PostgreSql flag below.
        /// </summary>
        [Argument("database-type", "dt")]
        [Description("Database engine: SqlServer, PostgreSql, or Sqlite")]
        [JsonProperty(PropertyName = "database-type")]
        public DatabaseEngine? DatabaseType { get; set; }

        /// <summary>
        /// Nullable bool, so a flag that was never given (null) can be told apart from an explicit
        /// false.
        /// </summary>
        [ArgumentNonValue("encrypted-connection", "e")]
        [HiddenArgumentNonValue("encryptedConnection")]
        [Description("Indicate if the database connection needs to use SSL to encrypt data")]
        [JsonProperty(PropertyName = "encrypted-connection")]
        public bool? EncryptedConnection { get; set; }

        [Argument("failover-partner", "f")]
        [HiddenArgument("failoverPartner")]
        [Description("Name or address of a partner server in case the primary server is down")]
        [JsonProperty(PropertyName = "failover-partner")]
        public string FailoverPartner { get; set; }

        [Argument("host", "h")]
        [Description("Name or address of the host SQL server instance")]
        [JsonProperty(PropertyName = "host")]
        public string Host { get; set; }

        [ArgumentNonValue("integrated-security", "i")]
        [HiddenArgumentNonValue("integratedSecurity")]
        [Description("Indicate if the current Windows account credentials are used for authentication")]
        [JsonProperty(PropertyName = "integrated-security")]
        public bool? IntegratedSecurity { get; set; }

        [Argument("max-pool-size", "max")]
        [HiddenArgument("maxPoolSize")]
        [Description("Maximum number of connetions in the connection pool")]
        [JsonProperty(PropertyName = "max-pool-size")]
        public int? MaxPoolSize { get; set; }

        [Argument("min-pool-size", "min")]
        [HiddenArgument("minPoolSize")]
        [Description("Minimium number of connetions in the connetion pool")]
        [JsonProperty(PropertyName = "min-pool-size")]
        public int? MinPoolSize { get; set; }

        /// <summary>
        /// Marked sensitive, so the base class's ToJson blanks it in the copy it serializes unless
        /// serializeSensitiveInformation is true.
        /// </summary>
        [Argument("password", "p")]
        [Description("SQL server account password")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }

        /// <summary>
        /// Null when omitted; this class assigns no value of its own.
        /// </summary>
        [Argument("port")]
        [Description("Port of the host PostgreSQL server (default 5432)")]
        [JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

        [ArgumentNonValue("postgresql")]
        [HiddenArgumentNonValue("postgreSql")]
        [Description("Indicate that the database engine is PostgreSQL instead of SQL Server")]
        [JsonProperty(PropertyName = "postgresql")]
        public bool PostgreSql
        {
            // Derived, not stored: this is true only while DatabaseType is PostgreSql. For
            // example, after DatabaseType = Sqlite it reads back false.
            get => this.DatabaseType == DatabaseEngine.PostgreSql;
            // Only true has an effect; assigning false leaves DatabaseType as it was, so this
            // setter cannot switch the engine back. If JSON carries both database-type and
            // postgresql, whichever is applied last decides the engine.
            set { if (value) this.DatabaseType = DatabaseEngine.PostgreSql; }
        }

        [Argument("retry-count", "rc")]
        [HiddenArgument("retryCount")]
        [Description("Number of reconnections attempt for idle connection failure")]
        [JsonProperty(PropertyName = "retry-count")]
        public int? RetryCount { get; set; }

        [Argument("retry-interval", "ri")]
        [HiddenArgument("retryInterval")]
        [Description("Amount of time (in seconds) between each reconnection attempt for idle connection failure")]
        [JsonProperty(PropertyName = "retry-interval")]
        public int? RetryInterval { get; set; }

        [Argument("timeout", "t")]
        [Description("Length of time (in seconds) to wait for response from the server")]
        [JsonProperty(PropertyName = "timeout")]
        public int? Timeout { get; set; }

        [ArgumentNonValue("trust-server-certificate", "trust")]
        [HiddenArgumentNonValue("trustServerCertificate")]
        [Description("Indicate bypass of the certificate chain to validate trust")]
        [JsonProperty(PropertyName = "trust-server-certificate")]
        public bool? TrustServerCertificate { get; set; }

        [Argument("user-id", "u")]
        [HiddenArgument("userId")]
        [Description("SQL server account User Id")]
        [JsonProperty(PropertyName = "user-id")]
        public string UserId { get; set; }
    }
}
