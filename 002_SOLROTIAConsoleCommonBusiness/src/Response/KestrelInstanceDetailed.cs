/*
 * Extends the Kestrel summary with the editable details of an instance: database connection
 * options, service and web-app accounts, licence mode and the installed HTTPS certificate. Clone
 * produces a copy that can be edited without touching the original. ToString renders the whole set
 * as a sectioned text report.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class KestrelInstanceDetailed : KestrelInstanceSummary, IInstanceDetailed
    {
        public string ConsolePassword { get; set; }
        public string ConsoleUserID { get; set; }
        public int DatabaseConnectionTimeout { get; set; }
        public bool DatabaseEncryptedConnection { get; set; }
        public string DatabaseFailoverPartner { get; set; }
        public string DatabaseFile { get; set; }
        public string DatabaseHost { get; set; }
        public string DatabaseInitialCatalog { get; set; }
        public bool DatabaseIntegratedSecurity { get; set; }
        public SqlServerDataSourceType DatabaseLoginType { get; set; }
        public int DatabaseMaxPoolSize { get; set; }
        public int DatabaseMinPoolSize { get; set; }
        public int? DatabasePort { get; set; }
        public int DatabaseRetryCount { get; set; }
        public int DatabaseRetryInterval { get; set; }
        public bool DatabaseTrustServerCertificate { get; set; }
        public DatabaseEngine DatabaseType { get; set; }
        public X509Certificate2 InstalledCertificate { get; set; }
        public DatabaseSslMode PostgreSqlSslMode { get; set; }
        public string SchedulerPassword { get; set; }
        public string SchedulerRunnerUser { get; set; }
        public System.ServiceProcess.ServiceAccount SchedulerServiceAccount { get; set; }
        public string SchedulerUserID { get; set; }
        public bool SupportsLeastPermissions { get; set; }
        public UserLicenseTypeMode UserLicenseTypeMode { get; set; }
        public string WebAppPassword { get; set; }
        public string WebAppRunnerUser { get; set; }
        public string WebAppUserID { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public List<string> CustomSqlProperties { get; set; } = new List<string>();
        /// <summary>
        /// MemberwiseClone copies every field as is, which is enough for value types and immutable
        /// strings. Only the list and the certificate are replaced with new objects. A null list
        /// becomes an empty list in the clone rather than staying null.
        /// </summary>
        public IInstanceDetailed Clone()
        {
            var clone = (KestrelInstanceDetailed)MemberwiseClone();

            // Deep copy mutable properties
            clone.CustomSqlProperties = CustomSqlProperties is not null ? new List<string>(CustomSqlProperties) : new List<string>();
            clone.InstalledCertificate = InstalledCertificate is not null ? new X509Certificate2(InstalledCertificate) : null; // X509Certificate2 is un-sealed and extendable, consider this as immutable type.

            return clone;
        }

        #region Converter
        /// <summary>
        /// Prints connection, account and password values exactly as stored, including the console,
        /// scheduler and web-app passwords. The certificate line is produced by GetCertificateName.
        /// </summary>
        public override string ToString()
        {
            return $@"General
General information:
    Name: {Name}
    Description: {ServerDescription}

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

Kestrel
  Kestrel Settings
    HTTP Listener URI: {HttpListenerUri}
    Force https: {ForceHttps}
    SSL Certificate: {GetCertificateName()}
    Encrypt web.config file: {EncryptConfiguration}
    Installation folder: {InstallationPath}
";
        }

        /// <summary>
        /// Uses the certificate's friendly name, or the subject's simple name when the friendly
        /// name is blank, and appends the thumbprint in parentheses, as in "name (thumbprint)".
        /// With no certificate it returns "(none)".
        /// </summary>
        private string GetCertificateName()
        {
            if (InstalledCertificate is null)
            {
                return "(none)";
            }

            return (string.IsNullOrWhiteSpace(InstalledCertificate.FriendlyName) ? InstalledCertificate.GetNameInfo(X509NameType.SimpleName, false) : InstalledCertificate.FriendlyName) + " (" + InstalledCertificate.Thumbprint + ")";
        }
        #endregion
    }
}
