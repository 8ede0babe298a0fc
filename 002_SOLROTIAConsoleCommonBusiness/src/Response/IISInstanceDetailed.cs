/*
 * Holds the full settings of one IIS-hosted instance on top of the summary type: database
 * connection options, service identities and credentials, the installed certificate and the
 * licensing mode. Clone gives a copy whose list and certificate are not shared with the source.
 * ToString renders a sectioned plain-text report that mixes these properties with ones inherited
 * from the summary type, and uses GetCertificateName to turn the certificate into a readable
 * label.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class IISInstanceDetailed : IISInstanceSummary, IInstanceDetailed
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

        /// <summary>
        /// Nullable, so "no port given" (null) stays distinct from any number, including 0.
        /// </summary>
        public int? DatabasePort { get; set; }

        public int DatabaseRetryCount { get; set; }

        public int DatabaseRetryInterval { get; set; }
        
        public bool DatabaseTrustServerCertificate { get; set; }

        public DatabaseEngine DatabaseType { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new instance can be added to without a null check; Clone
        /// also turns a null list into an empty one.
        /// </summary>
        public List<string> CustomSqlProperties { get; set; } = new List<string>();

        public X509Certificate2 InstalledCertificate { get; set; }

        public DatabaseSslMode PostgreSqlSslMode { get; set; }

        public string SchedulerPassword { get; set; }

        public string SchedulerRunnerUser { get; set; }

        public ServiceAccount SchedulerServiceAccount { get; set; }

        public string SchedulerUserID { get; set; }

        public bool SupportsLeastPermissions { get; set; }

        public UserLicenseTypeMode UserLicenseTypeMode { get; set; }

        public string WebAppPassword { get; set; }

        public string WebAppRunnerUser { get; set; }

        public string WebAppUserID { get; set; }

        public IInstanceDetailed Clone()
        {
            // MemberwiseClone copies every field, including those of the base type, by reference.
            // The lines after it replace only the list and the certificate, so any other
            // reference-typed members stay shared with the source.
            var clone = (IISInstanceDetailed)this.MemberwiseClone();
            clone.CustomSqlProperties = this.CustomSqlProperties != null 
                ? new List<string>(this.CustomSqlProperties) 
                : new List<string>();
            // The certificate is rebuilt through the X509Certificate2 copy constructor so the
            // clone holds its own object; null stays null.
            clone.InstalledCertificate = this.InstalledCertificate != null 
                ? new X509Certificate2(this.InstalledCertificate) 
                : null;
            return clone;
        }

        public override string ToString()
        {
            // This is a verbatim interpolated string, so its line breaks and indentation are part
            // of the output and any edit to the layout changes the text exactly as written. Bool
            // and number values print through their default ToString, for example True and 30.
            return
$@"General
General information:
    Name: {this.Name}
    Description: {this.ServerDescription}

Database
  Database
    Host: {this.DatabaseHost}
    Database: {this.DatabaseInitialCatalog}
    Integrated security: {this.DatabaseIntegratedSecurity}
    Trust server certificate: {this.DatabaseTrustServerCertificate}
    Use encrypted connection: {this.DatabaseEncryptedConnection}
    Failover partner: {this.DatabaseFailoverPartner}
    Min pool size: {this.DatabaseMinPoolSize}
    Max pool size: {this.DatabaseMaxPoolSize}
    Connection retry count: {this.DatabaseRetryCount}
    Connection retry interval: {this.DatabaseRetryInterval}
    Connection timeout: {this.DatabaseConnectionTimeout}
    Version: {this.DatabaseVersion}

Management Tools
    Username: {this.ConsoleUserID}
    Password: {this.ConsolePassword}

Scheduler Service
    Username: {this.SchedulerUserID}
    Password: {this.SchedulerPassword}

Web Application
    Username: {this.WebAppUserID}
    Password: {this.WebAppPassword}

Authentication
  Authentication Modes
    Authenticate with domain user: {this.AuthenticationWithDomain}
    Authenticate with Microsoft: {this.AuthenticationWithAzureAD}
    Authenticate with BRAROVAN custom user: {this.AuthenticationWithMembership}
  Windows Authentication
    Enable Windows authentication: {this.EnabledWindowsAuthentication}

IIS
  IIS Settings
    Website: {this.WebSiteName}
    Force https: {this.ForceHttps}
    SSL Certificate: {this.GetCertificateName()}
    Encrypt web.config file: {this.EncryptConfiguration}
    Web application name: {this.WebApplicationFullName}
    Installation folder: {this.InstallationPath}
";
        }

        /// <summary>
        /// Produces "name (thumbprint)", using the friendly name when it is not blank and the
        /// subject's simple name otherwise. With a friendly name of "web" and thumbprint AB12 the
        /// result is "web (AB12)"; with no certificate it is "(none)".
        /// </summary>
        private string GetCertificateName()
        {
            if (this.InstalledCertificate == null)
            {
                return "(none)";
            }

            return $"{(string.IsNullOrWhiteSpace(this.InstalledCertificate.FriendlyName) ? this.InstalledCertificate.GetNameInfo(X509NameType.SimpleName, false) : this.InstalledCertificate.FriendlyName)} ({this.InstalledCertificate.Thumbprint})";
        }
    }
}
