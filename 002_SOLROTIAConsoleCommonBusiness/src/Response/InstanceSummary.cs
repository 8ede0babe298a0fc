/*
 * Holds one instance's summary values as settable properties, which
 * SolrotiaInstance.FillSummaryInformation fills, and builds URLs for the instance on demand. The
 * URL helper is created on the first GetUrl call from ForceHttps, WebSiteName,
 * WebApplicationFullName and DnsName as they are at that moment, and later changes to those
 * properties do not alter the base URL.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class InstanceSummary
    {
        readonly Lazy<UrlHelper> urlHelper;
        public InstanceSummary()
        {
            // The scheme is "https" when ForceHttps is set and "http" otherwise; the factory runs
            // only once, on the first GetUrl call.
            urlHelper = new Lazy<UrlHelper>(() => new UrlHelper(new IISHelper().BuildBaseUri(this.ForceHttps ? "https" : "http", this.WebSiteName, this.WebApplicationFullName, this.DnsName)));

        }

        public string[] AdditionalAccessUris { get; set; }

        public string ApplicationPool { get; set; }

        public bool AuthenticationWithAzureAD { get; set; }

        /// <summary>
        /// Not set by SolrotiaInstance.FillSummaryInformation, so it stays false unless a caller
        /// sets it, as does AuthenticationWithLocalMachine.
        /// </summary>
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

        public bool EnabledWindowsAuthentication { get; set; }

        public bool EncryptConfiguration { get; set; }

        /// <summary>
        /// Set only inside the IsValid block of SolrotiaInstance.FillSummaryInformation, so it is
        /// null for an instance that is not valid.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }

        public string AccessUri { get; set; }

        public bool ForceHttps { get; set; }

        public bool HasAttachmentStorageKey { get; set; }

        public bool HasDataEncryptionKey { get; set; }

        public bool HasSecurityProvider { get; set; }

        /// <summary>
        /// Site name and application path joined with no separator, for example "Default Web Site"
        /// and "/solrotia" give "Default Web Site/solrotia".
        /// </summary>
        public string Id => WebSiteName + WebApplicationFullName;

        /// <summary>
        /// Trailing slashes are removed, for example "Default Web Site" plus "/" gives "Default Web
        /// Site/", which becomes "Default Web Site".
        /// </summary>
        public string IISPath => Id.TrimEnd('/');
        public string InstallationPath { get; set; }

        public bool IsConsoleDatabaseConnectionValid { get; set; }

        public bool IsConsolePasswordConfigValid { get; set; }

        public bool IsConsolePasswordProtected { get; set; }

        public bool IsEncryptionConfigValid { get; set; }

        public bool IsSchedulerDatabaseConnectionValid { get; set; }

        public bool IsServiceInstalled { get; set; }

        public bool IsServiceRunning { get; set; }

        /// <summary>
        /// Set only inside this assembly, from SolrotiaInstance.IsValid.
        /// </summary>
        public bool IsValid { get; internal set; }

        public bool IsVaultDatabaseConnectionValid { get; set; }

        public string LicenseType { get; set; }

        public string Name { get; set; }

        public ReleaseType ReleaseType { get; set; }

        public string RuntimeVersion { get; set; }

        public string SchedulerConnetionString { get; set; }

        public string SchedulerLogPath { get; set; }
        public string Serial { get; set; }
        public string ServerDescription { get; set; }

        public bool ShowNewVersionIndicator { get; set; }

        public string VaultConnetionString { get; set; }

        public string Version { get; set; }

        public string WebApplicationFullName { get; set; }

        public string WebSiteName { get; set; }

        /// <summary>
        /// The first call fixes the base URI from the current property values; the path is then
        /// resolved against it by UrlHelper.
        /// </summary>
        public string GetUrl(string path = null)
        {
            return urlHelper.Value.GetUrl(path);
        }

        public override string ToString()
        {
            return $@"Name: {Name}
Description: {ServerDescription}
Web Application Name: {WebApplicationFullName}
Version: {Version}
Database Version: {DatabaseVersion}
Expiration: {ExpirationDate}

Website: {WebSiteName}
Runtime version: {RuntimeVersion}
Path: {InstallationPath}
Serial: {Serial}

Console password protected: {IsConsolePasswordProtected}
";
        }

        /// <summary>
        /// True only for a well-formed DNS host name such as "server.example.com"; an IP address
        /// gives IPv4 or IPv6 and a null or empty name gives Unknown, so both return false.
        /// </summary>
        public bool IsDnsNameValid()
        {
            return Uri.CheckHostName(DnsName) == UriHostNameType.Dns;
        }
    }
}
