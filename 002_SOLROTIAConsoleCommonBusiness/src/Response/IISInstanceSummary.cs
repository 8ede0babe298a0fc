/*
 * Flattened view of one IIS-hosted instance, filled from an IInstanceInformation and then queried
 * for its live state. FillFromInstanceInformation copies site, database, scheduler and encryption
 * details, and copies the app settings only when the instance reports itself valid. State and
 * SchedulerState are computed on each read from those copied flags. State also asks IIS whether
 * the application pool is started and whether the site is marked offline. GetUrl builds its base
 * address lazily from the site name, application name, DNS name and ForceHttps, so those must be
 * filled before the first URL is requested.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Extensions;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class IISInstanceSummary : IInstanceSummary
    {
        /// <summary>
        /// Built on the first GetUrl call and reused afterwards, so later changes to ForceHttps,
        /// WebSiteName, WebApplicationFullName or DnsName don't change the URLs it returns.
        /// </summary>
        private readonly Lazy<UrlHelper> urlHelper;

        public IISInstanceSummary()
        {
            urlHelper = new Lazy<UrlHelper>(() =>
            {
                // The scheme is https when ForceHttps is set and http otherwise, as read at the
                // moment of the first call.
                return new UrlHelper(new IISHelper().BuildBaseUri(ForceHttps ? "https" : "http", WebSiteName, WebApplicationFullName, DnsName));
            });
        }

        public string AccessUri { get; set; }
        public string[] AdditionalAccessUris { get; set; }
        public bool AllowInvalidCertificate { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationPool { get; set; }
        public System.ServiceProcess.ServiceAccount ApplicationServiceAccount { get; set; }
        public string ApplicationServicePassword { get; set; }
        public string ApplicationServiceUsername { get; set; }
        public bool AuthenticationWithAzureAD { get; set; }
        public bool AuthenticationWithDatabase { get; set; }
        public bool AuthenticationWithDomain { get; set; }
        public bool AuthenticationWithLocalMachine { get; set; }
        public bool AuthenticationWithMembership { get; set; }
        public bool CanModifyConnectionString { get; set; }
        public string ConsoleConnectionString { get; set; }
        public bool DataAtRestIsEncrypted { get; set; }
        public string DatabaseUpdateScriptsPath { get; set; }
        public int DatabaseVersion { get; set; }
        public string DnsName { get; set; }
        public bool EnableClientCertificateNegotiation { get; set; }
        public bool EnabledWindowsAuthentication { get; set; }
        public bool EncryptConfiguration { get; set; }
        public bool ForceHttps { get; set; }
        public bool HasAttachmentStorageKey { get; set; }
        public bool HasDataEncryptionKey { get; set; }
        public bool HasSecurityProvider { get; set; }
        /// <summary>
        /// Example: site "Default Web Site" with application "/brarovan" gives "Default Web Site/brarovan".
        /// </summary>
        public string Id => $"{WebSiteName}{WebApplicationFullName}";

        /// <summary>
        /// Drops trailing slashes from Id. For example, site "Default Web Site" with application
        /// "/" gives Id "Default Web Site/" and IISPath "Default Web Site".
        /// </summary>
        public string IISPath => Id.TrimEnd('/');

        public string InstallationPath { get; set; }

        public InstanceType InstanceType => InstanceType.IIS;

        public bool IsConsoleDatabaseConnectionValid { get; set; }
        public bool IsConsolePasswordConfigValid { get; set; }
        public bool IsConsolePasswordProtected { get; set; }
        public bool IsEncryptionConfigValid { get; set; }
        public bool IsSchedulerDatabaseConnectionValid { get; set; }
        public bool IsServiceInstalled { get; set; }
        public bool IsServiceRunning { get; set; }

        /// <summary>
        /// Only code in this assembly can set it, which FillFromInstanceInformation does. It also
        /// decides which app settings that method copies.
        /// </summary>
        public bool IsValid { get; internal set; }

        public bool IsVaultDatabaseConnectionValid { get; set; }
        public string Name { get; set; }
        public bool NeedUpdate { get; set; }
        public ReleaseType ReleaseType { get; set; }
        public string RuntimeVersion { get; set; }
        public string SchedulerConnetionString { get; set; }
        public string SchedulerLogPath { get; set; }

        /// <summary>
        /// Tests run in this order: not installed gives Offline, installed but not running gives
        /// SchedulerIsNotrunning, and anything else gives UpAndRunning.
        /// </summary>
        public InstanceState SchedulerState
        {
            get
            {
                if (!IsServiceInstalled)
                {
                    return InstanceState.Offline;
                }
                else if (!IsServiceRunning)
                {
                    return InstanceState.SchedulerIsNotrunning;
                }
                else
                {
                    return InstanceState.UpAndRunning;
                }
            }
        }

        public string ServerDescription { get; set; }
        public bool ShowNewVersionIndicator { get; set; }
        /// <summary>
        /// Recomputed and re-queried against IIS on every read. The first failing test wins, so a
        /// stopped pool reports AppPoolIsStopped even when the connection strings are also invalid.
        /// </summary>
        public InstanceState State
        {
            get
            {
                // Tested before IsOnline, so a stopped pool is reported as such rather than as
                // Offline.
                if (!IsAppPoolStarted())
                {
                    return InstanceState.AppPoolIsStopped;
                }

                if (!IsOnline())
                {
                    return InstanceState.Offline;
                }
                else if (!IsConsoleDatabaseConnectionValid
                    || !IsVaultDatabaseConnectionValid
                    || (IsServiceInstalled && !IsSchedulerDatabaseConnectionValid))
                {
                    // Reached when the console or vault connection is invalid, or when the
                    // scheduler service is installed and its connection is invalid. A bad
                    // scheduler string with no service installed falls through to the next test.
                    return InstanceState.InvalidConnectionString;
                }
                else if (!IsEncryptionConfigValid)
                {
                    // Depends only on IsEncryptionConfigValid, which is true whenever the instance
                    // had any encryption config at all.
                    return InstanceState.EncryptionFileMissing;
                }

                return InstanceState.UpAndRunning;
            }
        }

        public string StoreCertificateLocation { get; set; }
        public string StoreCertificateStore { get; set; }
        public string StoreCertificateSubject { get; set; }
        public string VaultConnetionString { get; set; }
        public string Version { get; set; }
        public string WebAppID { get; set; }
        public string WebApplicationFullName { get; set; }
        public string WebSiteName { get; set; }

        /// <summary>
        /// instanceInformation and its WebApp, AppSettings, Database and Scheduler parts must be
        /// non-null, because they are dereferenced without checks. Fields set before the IsValid
        /// test are always copied. Fields inside it keep their previous values for an invalid
        /// instance, which for a new object means null, false or zero.
        /// </summary>
        public void FillFromInstanceInformation(IInstanceInformation instanceInformation)
        {
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();

            ApplicationPool = instanceInformation.WebApp.ApplicationPoolName;
            InstallationPath = instanceInformation.WebApp.PhysicalPath;
            DatabaseUpdateScriptsPath = instanceInformation.DatabaseUpdateScriptsPath;
            RuntimeVersion = instanceInformation.WebApp.RuntimeVersion;
            WebSiteName = instanceInformation.WebApp.WebSiteName;
            // The IIS application name becomes WebApplicationFullName, which Id, IISPath and the
            // lazily built URL all use.
            WebApplicationFullName = instanceInformation.WebApp.WebApplicationName;
            Version = instanceInformation.WebApp.Version;

            IsValid = instanceInformation.IsValid;

            ReleaseType = instanceInformation.AppSettings.ReleaseType;
            ShowNewVersionIndicator = instanceInformation.AppSettings.ShowNewVersionIndicator;

            ConsoleConnectionString = instanceInformation.Database.ConsoleConnectionString;
            IsConsoleDatabaseConnectionValid = instanceInformation.Database.IsConsoleConnectionStringValid;
            CanModifyConnectionString = instanceInformation.Database.AreConnectionStringsEditable;

            SchedulerConnetionString = instanceInformation.Database.SchedulerConnectionString;
            IsSchedulerDatabaseConnectionValid = instanceInformation.Database.IsSchedulerConnectionStringValid;

            VaultConnetionString = instanceInformation.Database.VaultConnectionString;
            IsVaultDatabaseConnectionValid = instanceInformation.Database.IsVaultConnectionStringValid;

            // Only the presence of the config is recorded here. Whether each key exists is
            // recorded separately inside the IsValid block.
            IsEncryptionConfigValid = instanceInformation.EncryptionConfig is not null;
            IsConsolePasswordConfigValid = instanceInformation.AppSettings.CanValidateConsolePassword;

            IsServiceInstalled = instanceInformation.Scheduler.IsInstalled;
            IsServiceRunning = instanceInformation.Scheduler.IsRunning;
            SchedulerLogPath = instanceInformation.AppSettings.SchedulerLogPath;

            if (IsValid)
            {
                Name = instanceInformation.AppSettings.ServerName;
                ServerDescription = instanceInformation.AppSettings.ServerDescription;
                AuthenticationWithDomain = instanceInformation.AppSettings.AuthenticationWithDomain;
                AuthenticationWithAzureAD = instanceInformation.AppSettings.AuthenticationWithAzureAD;
                AuthenticationWithMembership = instanceInformation.AppSettings.AuthenticationWithMembership;
                EnabledWindowsAuthentication = instanceInformation.AppSettings.EnabledWindowsAuthentication;
                // True only when the password config can be validated and the stored state is
                // Initialized; if either condition fails, this is false.
                IsConsolePasswordProtected = IsConsolePasswordConfigValid && instanceInformation.AppSettings.ConsolePasswordState == Database.Entities.SOLROTIAConsolePasswordState.Initialized;

                AccessUri = instanceInformation.AppSettings.AccessUri;
                AdditionalAccessUris = instanceInformation.AppSettings.AdditionalAccessUris;
                ForceHttps = instanceInformation.AppSettings.ForceHttps;
                EncryptConfiguration = instanceInformation.AppSettings.EncryptConfiguration;
                DnsName = instanceInformation.AppSettings.DnsName;
                DatabaseVersion = instanceInformation.Database.Version;
                // Computed through DataSourceSettings, so that part must be non-null for a valid
                // instance.
                HasSecurityProvider = instanceInformation.DataSourceSettings.HasSecurityProvider();
                DataAtRestIsEncrypted = instanceInformation.AppSettings.DataAtRestIsEncrypted;
                // Null-conditional access makes both key flags false, instead of throwing, when
                // there is no encryption config.
                HasAttachmentStorageKey = instanceInformation.EncryptionConfig?.AttachmentStorageKey is not null;
                HasDataEncryptionKey = instanceInformation.EncryptionConfig?.DataEncryptionKey is not null;
                // Falls back to false when the web app has no web.config loaded.
                EnableClientCertificateNegotiation = instanceInformation.WebApp.WebConfig?.GetClientCertificateNegotiation() ?? false;
            }
        }

        /// <summary>
        /// Creates the base address on the first call (see urlHelper), then passes path, default
        /// null, on to UrlHelper.
        /// </summary>
        public string GetUrl(string path = null)
        {
            return urlHelper.Value.GetUrl(path);
        }

        /// <summary>
        /// Gives the same answer as the private app-pool check, exposed through the interface.
        /// </summary>
        public bool IsApplicationStarted()
        {
            return IsAppPoolStarted();
        }

        /// <summary>
        /// Uri.CheckHostName reports Dns only for a well-formed host name. An IP address gives IPv4
        /// or IPv6, and null or empty gives Unknown, so all of those return false.
        /// </summary>
        public bool IsDnsNameValid()
        {
            return Uri.CheckHostName(DnsName) == UriHostNameType.Dns;
        }

        /// <summary>
        /// Check if a file \shutdown is present in the website root, this is used to see if the website is marked as offline.
        /// This is done to take the server offline for maintenance (when updating for example).
        /// </summary>
        public bool IsOnline()
        {
            // Reads InstallationPath, so FillFromInstanceInformation must run first. A new helper
            // is created on every call.
            IISHelper iisHelper = new();
            return !iisHelper.IsOffline(InstallationPath);
        }

        /// <summary>
        /// Name, Description, Database Version and password protection are filled only when the
        /// instance is valid, so an invalid instance prints them as empty, 0 or False.
        /// </summary>
        public override string ToString()
        {
            return $@"Name: {Name}
Description: {ServerDescription}
Web Application Name: {WebApplicationFullName}
Version: {Version}
Database Version: {DatabaseVersion}

Website: {WebSiteName}
Runtime version: {RuntimeVersion}
Path: {InstallationPath}

Console password protected: {IsConsolePasswordProtected}
";
        }

        //Private members
        private bool IsAppPoolStarted()
        {
            // Asks IIS by ApplicationPool name on every call; both State and IsApplicationStarted
            // go through here.
            IISHelper iisHelper = new();
            return iisHelper.IsAppPoolStarted(ApplicationPool);
        }
    }
}
