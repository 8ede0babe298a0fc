using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;

#nullable disable

namespace SOLROTIA.Console.Common.Business.Response.Interfaces
{
    /// <summary>
    /// Summary plus database and service-account details, including secrets in plain text when
    /// encryption is off.
    /// </summary>
    public interface IInstanceDetailed : IInstanceSummary
    {
        /// <summary>
        /// Web site connection string password.
        /// <para>This value is only set when encryption is disabled on the instance</para>
        /// </summary>
        string ConsolePassword { get; set; }

        /// <summary>
        /// Web site connection string user.
        /// <para>This value is only set when encryption is disabled on the instance</para>
        /// </summary>
        string ConsoleUserID { get; set; }
        /// <summary>
        /// Extra connection-string properties, kept as raw strings.
        /// </summary>
        List<string> CustomSqlProperties { get; set; }

        /// <summary>
        /// Connection timeout in seconds
        /// </summary>
        int DatabaseConnectionTimeout { get; set; }
        
        /// <summary>
        /// True is connection to database should be encrypted using TLS/SSL
        /// </summary>
        bool DatabaseEncryptedConnection { get; set; }

        /// <summary>
        /// Standby server configured for database mirroring.
        /// <para>Secondary server to connect to.</para>
        /// </summary>
        string DatabaseFailoverPartner { get; set; }

        /// <summary>
        /// File location for the SQLite database.
        /// </summary>
        string DatabaseFile { get; set; }

        /// <summary>
        /// Server instance the sql server database is located on.
        /// </summary>
        string DatabaseHost { get; set; }

        /// <summary>
        /// Sql server database initial catalog name from connection string.
        /// </summary>
        string DatabaseInitialCatalog { get; set; }

        /// <summary>
        /// Specifies how to authenticate to the remote database either be windows credential or custom user/password.
        /// <para>True for Windows credential, false to use user id and password.</para>
        /// </summary>
        bool DatabaseIntegratedSecurity { get; set; }

        /// <summary>
        /// Is login authentication type for SQL Server instance.
        /// </summary>
        SqlServerDataSourceType DatabaseLoginType { get; set; }

        /// <summary>
        /// Maximum connection the connection pool will maintain for the sql server database
        /// </summary>
        int DatabaseMaxPoolSize { get; set; }

        /// <summary>
        /// Minimum connection the connection pool will maintain for the sql server database
        /// </summary>
        int DatabaseMinPoolSize { get; set; }

        /// <summary>
        /// PostgreSQL server port
        /// </summary>
        int? DatabasePort { get; set; }

        /// <summary>
        /// Maximum retry count to connect to the sql server database
        /// </summary>
        int DatabaseRetryCount { get; set; }

        /// <summary>
        /// Time between to database connection retry (in seconds)
        /// </summary>
        int DatabaseRetryInterval { get; set; }

        /// <summary>
        /// True to trust the sql server certificate when connecting using TLS/SSL
        /// </summary>
        bool DatabaseTrustServerCertificate { get; set; }

        /// <summary>
        /// Database type (SQL/SQLite)
        /// </summary>
        DatabaseEngine DatabaseType { get; set; }

        /// <summary>
        /// Instance installed certificate
        /// </summary>
        X509Certificate2 InstalledCertificate { get; set; }

        /// <summary>
        /// PostgreSQL SSL mode
        /// </summary>
        DatabaseSslMode PostgreSqlSslMode { get; set; }

        /// <summary>
        /// SchedulerRunner user's password.
        /// </summary>
        string SchedulerPassword { get; set; }

        /// <summary>
        /// SchedulerRunner user name with domain prefix
        /// </summary>
        string SchedulerRunnerUser { get; set; }

        /// <summary>
        /// Instance's scheduler service account
        /// </summary>
        ServiceAccount SchedulerServiceAccount { get; set; }
        
        /// <summary>
        /// SchedulerRunner user's ID (Database owner)
        /// </summary>
        string SchedulerUserID { get; set; }
        
        /// <summary>
        /// Check if a a ConferenceApiRunner and a PasswordToolApiRunner exists on the instance.
        /// </summary>
        bool SupportsLeastPermissions { get; set; }

        /// <summary>
        /// <see cref="UserLicenseTypeMode"/>
        /// </summary>
        UserLicenseTypeMode UserLicenseTypeMode { get; set; }

        /// <summary>
        /// Vault users password
        /// </summary>
        string WebAppPassword { get; set; }

        /// <summary>
        /// WebAppRunner user name with domain prefix
        /// </summary>
        string WebAppRunnerUser { get; set; }

        /// <summary>
        /// ID of the database user specified by the Console connection string (Database owner)
        /// </summary>
        string WebAppUserID { get; set; }


        /// <summary>
        /// Make a deep copy of <see cref="IInstanceDetailed"/>
        /// </summary>
        /// <returns>IInstanceDetailed <see cref="IInstanceDetailed"/></returns>
        IInstanceDetailed Clone();

        /// <summary>
        /// Text representation of the instance
        /// </summary>
        /// <returns></returns>
        string ToString();
    }
}
