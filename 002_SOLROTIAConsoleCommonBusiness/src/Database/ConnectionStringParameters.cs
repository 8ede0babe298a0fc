/*
 * Holds one engine-neutral set of connection settings, with each mapped property tagged by the
 * connection-string key names it corresponds to. FromSqlConnectionString parses a raw string by
 * testing for SQLite first, then PostgreSQL, and treats anything else as SQL Server. Each parser
 * fills only the properties that its engine's builder exposes, and properties a parser does not
 * set keep the initialisers declared on the class. Clone produces an independent copy for callers
 * that need to adjust settings.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Helper;
using Microsoft.Data.Sqlite;
using Microsoft.Data.SqlClient;
using Npgsql;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Database
{
    public class ConnectionStringParameters
    {
        [ConnectionStringKey("database", "Initial Catalog")]
        public string? Database { get; set; }

        [ConnectionStringKey("Encrypt")]
        public bool EncryptedConnection { get; set; }

        public DatabaseEngine Engine { get; set; }

        /// <summary>
        /// Shares the Data Source key with Host. Only the SQLite parser fills it, and there it
        /// holds the database file path.
        /// </summary>
        [ConnectionStringKey("Data Source")]
        public string? FilePath { get; set; }

        [ConnectionStringKey("Data Source", "server", "address", "addr", "network address")]
        public string? Host { get; set; }

        [ConnectionStringKey("Integrated Security", "trusted_connection")]
        public bool IntegratedSecurity { get; set; }

        [ConnectionStringKey("Min Pool Size")]
        public int MinPoolSize { get; set; } = 0;

        [ConnectionStringKey("Password", "pwd")]
        public string? Password { get; set; }

        /// <summary>
        /// Stays 0 unless the PostgreSQL parser sets it, because the SQL Server and SQLite parsers
        /// here do not assign it.
        /// </summary>
        [ConnectionStringKey("Port")]
        public int Port { get; set; }

        /// <summary>
        /// Has no key attribute. The SQL Server parser fills it from the same Encrypt option as
        /// EncryptedConnection.
        /// </summary>
        public SqlConnectionEncryptOption SqlServerEncryption { get; set; } 

        [ConnectionStringKey("Trust Server Certificate", "TrustServerCertificate")]
        public bool TrustServerCertificate { get; set; }

        [ConnectionStringKey("User ID", "user", "uid")]
        public string? UserId { get; set; }

        /// <summary>
        /// Detection order matters. A string that passes the SQLite check is never tested for
        /// PostgreSQL, and a string that fails both checks goes to SqlConnectionStringBuilder,
        /// which throws on keywords that SQL Server does not recognise.
        /// </summary>
        public static ConnectionStringParameters FromSqlConnectionString(string connectionString)
        {
            if (SqliteClient.IsSqliteConnectionString(connectionString))
            {
                return FromSqliteConnectionString(connectionString);
            }
            
            if (PostgreSqlClient.IsPostgreSqlConnectionString(connectionString))
            {
                return FromPostgreSqlConnectionString(connectionString);
            }
            
            // Default to SQL Server
            var sqlBuilder = new SqlConnectionStringBuilder(connectionString);
            var connectionStringHelper = new ConnectionStringHelper();

            // Extra properties that the helper finds in the raw string are carried in
            // CustomSqlProperties alongside the builder values.
            var existingCustomSqlProperties = connectionStringHelper.GetExistingCustomSqlProperties(connectionString);
            return ConnectionStringFactory.CreateConnectionStringParametersFromBuilder(sqlBuilder, existingCustomSqlProperties.ToList());
        }

        /// <summary>
        /// Value fields and strings are assigned directly. CustomSqlProperties is copied with
        /// ToList, so adding to the clone's list leaves the source's list unchanged.
        /// </summary>
        public ConnectionStringParameters Clone()
        {
            return new ConnectionStringParameters
            {
                Engine = Engine,
                PostgreSqlSslMode = PostgreSqlSslMode,
                FilePath = FilePath,
                Host = Host,
                Port = Port,
                UserId = UserId,
                Password = Password,
                Database = Database,
                IntegratedSecurity = IntegratedSecurity,
                FailoverPartner = FailoverPartner,
                MaxPoolSize = MaxPoolSize,
                MinPoolSize = MinPoolSize,
                RetryCount = RetryCount,
                RetryInterval = RetryInterval,
                Timeout = Timeout,
                TrustServerCertificate = TrustServerCertificate,
                EncryptedConnection = EncryptedConnection,
                SqlServerEncryption = SqlServerEncryption,
                CustomSqlProperties = CustomSqlProperties.ToList()
            };
        }

        private static ConnectionStringParameters FromPostgreSqlConnectionString(string connectionString)
        {
            var npgsqlBuilder = new NpgsqlConnectionStringBuilder(connectionString);
            // Host becomes empty when it is absent, and the Npgsql SSL mode is mapped onto
            // DatabaseSslMode, with unrecognised modes becoming Prefer. Settings that this method
            // does not read, such as RetryCount and TrustServerCertificate, keep their declared
            // defaults.
            return new ConnectionStringParameters
            {
                Engine = DatabaseEngine.PostgreSql,
                Host = npgsqlBuilder.Host ?? string.Empty,
                Port = npgsqlBuilder.Port,
                UserId = npgsqlBuilder.Username,
                Password = npgsqlBuilder.Password,
                Database = npgsqlBuilder.Database,
                MaxPoolSize = npgsqlBuilder.MaxPoolSize,
                MinPoolSize = npgsqlBuilder.MinPoolSize,
                Timeout = npgsqlBuilder.Timeout,
                PostgreSqlSslMode = npgsqlBuilder.SslMode.ToDatabaseSslMode(),
                CustomSqlProperties = new ConnectionStringHelper().GetExistingCustomSqlProperties(connectionString).ToList()
            };
        }

        private static ConnectionStringParameters FromSqliteConnectionString(string connectionString)
        {
            var sqliteBuilder = new SqliteConnectionStringBuilder(connectionString);
            // Takes only Engine and the file path. Every other property keeps its initialiser, so
            // for example MaxPoolSize stays 100 and Password stays null.
            return new ConnectionStringParameters
            {
                Engine = DatabaseEngine.Sqlite,
                FilePath = sqliteBuilder.DataSource,
            };
        }

        public List<string> CustomSqlProperties { get; set; } = new List<string>();

        // Connection management properties
        [ConnectionStringKey("Failover Partner")]
        public string FailoverPartner { get; set; } = string.Empty;

        [ConnectionStringKey("Max Pool Size")]
        public int MaxPoolSize { get; set; } = 100;
        
        /// <summary>
        /// Used only for PostgreSQL. Prefer matches the fallback in the SslMode conversion.
        /// </summary>
        public DatabaseSslMode PostgreSqlSslMode { get; set; } = DatabaseSslMode.Prefer;

        [ConnectionStringKey("Connect Retry Count", "ConnectRetryCount")]
        public int RetryCount { get; set; } = 1;

        [ConnectionStringKey("Connect Retry Interval", "ConnectRetryInterval")]
        public int RetryInterval { get; set; } = 1;

        /// <summary>
        /// Holds seconds, as read from ConnectTimeout or from Npgsql's Timeout. The value 15 is
        /// used when no parser sets it.
        /// </summary>
        [ConnectionStringKey("Connect Timeout", "connection timeout", "timeout")]
        public int Timeout { get; set; } = 15;
    }
}
