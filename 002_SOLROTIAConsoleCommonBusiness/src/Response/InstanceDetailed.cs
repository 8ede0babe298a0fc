using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Response
{
    /// <summary>
    /// Detailed view of one instance; its fields are filled only after the summary fields, by
    /// SolrotiaInstance.ToInstanceDetailed.
    /// </summary>
    public class InstanceDetailed : InstanceSummary
    {
        public string CALSerial { get; set; }

        /// <summary>
        /// Holds the password read in plain text from the console connection string, and ToString
        /// prints it.
        /// </summary>
        public string ConsolePassword { get; set; }

        public string ConsoleUserID { get; set; }

        /// <summary>
        /// The database connection timeout, in seconds (ConnTimeout)
        /// </summary>
        public int DatabaseConnectionTimeout { get; set; }

        /// <summary>
        /// TLS/SSL encryption (Encrypt)
        /// </summary>
        public bool DatabaseEncryptedConnection { get; set; }

        public string DatabaseFailoverPartner { get; set; }

        public string DatabaseHost { get; set; }

        public string DatabaseInitialCatalog { get; set; }

        public bool DatabaseIntegratedSecurity { get; set; }

        /// <summary>
        /// Set by nothing in SolrotiaInstance.FillDetailedInformation, so it keeps its default unless a
        /// caller sets it.
        /// </summary>
        public SqlServerDataSourceType DatabaseLoginType { get; set; }

        public int DatabaseMaxPoolSize { get; set; }

        /// <summary>
        /// Default: 0, Min: 0 (Min Pool Size)
        /// </summary>
        public int DatabaseMinPoolSize { get; set; }

        /// <summary>
        /// The number of additional attempts to connect to the database, after a timeout. Default is 1, with a maximum of 255. (ConnectRetryCount)
        /// </summary>
        public int DatabaseRetryCount { get; set; }

        /// <summary>
        /// The delay in seconds between reconnection attempts. Default is 10, with a maximum of 60. (ConnectRetryInterval)
        /// </summary>
        public int DatabaseRetryInterval { get; set; }

        /// <summary>
        /// When the value is set to true and TLS is used for encryption, a self-signed certificate will be used to secure the connection on the server instead of being validated. Once the server is configured to use a valid public certificate, this value should be set to false (TrustServerCertificate)
        /// </summary>
        public bool DatabaseTrustServerCertificate { get; set; }

        /// <summary>
        /// Null when the site has no HTTPS certificate; GetCertificateName then prints "(none)".
        /// </summary>
        public X509Certificate2 InstalledCertificate { get; set; }

        public string LauncherCALSerial { get; set; }

        /// <summary>
        /// The list of all custom properties that is added to the connection string
        /// </summary>
        public List<string> CustomSqlProperties { get; set; } = new List<string>();

        public string SchedulerPassword { get; set; }

        public string SchedulerRunnerUser { get; set; }

        public ServiceAccount SchedulerServiceAccount { get; set; }

        public string SchedulerUserID { get; set; }

        /// <summary>
        /// True when the database update scripts contain the known least privileged user role.
        /// </summary>
        public bool SupportsLeastPermissions { get; set; }

        public UserLicenseTypeMode UserLicenseTypeMode { get; set; }

        public string WebAppPassword { get; set; }

        public string WebAppRunnerUser { get; set; }

        public string WebAppUserID { get; set; }

        /// <summary>
        /// The report includes the console, scheduler and web application passwords in clear text,
        /// so the output must be handled like the connection strings themselves.
        /// </summary>
        public override string ToString()
        {
            return $@"General
  General information:
    Name: {Name}
    Description: {ServerDescription}

  Serial numbers
    Server: {Serial}
        Edition: {LicenseType}
        Expiration: {ExpirationDate}
    User CAL: {CALSerial}
    Launcher CAL: {LauncherCALSerial}

Database
  Database
    Host: {DatabaseHost}
    Database: {DatabaseInitialCatalog}
    Integrated security: {DatabaseIntegratedSecurity}
    Trust server certificate: {DatabaseTrustServerCertificate}
    Use encrypted connection: {DatabaseEncryptedConnection}
    Failover partner: {DatabaseFailoverPartner}
    Min pool size: {DatabaseMinPoolSize}
    Max pool size: {DatabaseMaxPoolSize}
    Connection retry count: {DatabaseRetryCount}
    Connection retry interval: {DatabaseRetryInterval}
    Connection timeout: {DatabaseConnectionTimeout}
    Version: {DatabaseVersion}

  Management Tools
    Username: {ConsoleUserID}
    Password: {ConsolePassword}

  Scheduler Service
    Username: {SchedulerUserID}
    Password: {SchedulerPassword}

  Web Application
    Username: {WebAppUserID}
    Password: {WebAppPassword}

Authentication
  Authentication Modes
    Authenticate with domain user: {AuthenticationWithDomain}
    Authenticate with Microsoft: {AuthenticationWithAzureAD}
    Authenticate with BRAROVAN custom user: {AuthenticationWithMembership}
  Windows Authentication
    Enable Windows authentication: {EnabledWindowsAuthentication}

IIS
  IIS Settings
    Website: {WebSiteName}
    Force https: {ForceHttps}
    SSL Certificate: {GetCertificateName()}
    Encrypt web.config file: {EncryptConfiguration}
    Web application name: {WebApplicationFullName}
    Installation folder: {InstallationPath}
";
        }

        /// <summary>
        /// Prefers the friendly name and falls back to the subject simple name when it is empty or
        /// whitespace; the thumbprint is always appended, as in "Web (AB12...)".
        /// </summary>
        private string GetCertificateName()
        {
            if (InstalledCertificate == null)
            {
                return "(none)";
            }

            return $"{(!string.IsNullOrWhiteSpace(InstalledCertificate.FriendlyName) ? InstalledCertificate.FriendlyName : InstalledCertificate.GetNameInfo(X509NameType.SimpleName, false))} ({InstalledCertificate.Thumbprint})";
        }
    }
}
