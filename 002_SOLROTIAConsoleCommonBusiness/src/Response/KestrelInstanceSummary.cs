/*
 * Flattened view of one Kestrel-hosted instance, whose application state is read through a
 * ServiceHelper for the instance's service name. FillFromInstanceInformation first creates the
 * service and Kestrel helpers, then copies paths, database, scheduler and encryption details. It
 * copies app settings, listener, service account and certificate details only when the instance is
 * valid. Being online and being started both mean the service is running, so State has no app-pool
 * step, unlike the IIS summary. The helper-backed properties and methods use helpers that exist
 * only after FillFromInstanceInformation, so that method must run first.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security.Cryptography.X509Certificates;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using SOLROTIA.Console.Common.Extensions;
using System.Security.Cryptography;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class KestrelInstanceSummary : IInstanceSummary
    {
        public string AccessUri { get; set; }
        public string[] AdditionalAccessUris { get; set; }
        public bool AllowInvalidCertificate { get; set; }
        public System.ServiceProcess.ServiceAccount ApplicationServiceAccount { get; set; }
        public string ApplicationServicePassword { get; set; }
        public string ApplicationServiceUsername { get; set; }
        public bool AuthenticationWithAzureAD { get; set; }
        public bool AuthenticationWithDatabase { get; set; }
        public bool AuthenticationWithDomain { get; set; }
        public bool AuthenticationWithLocalMachine { get; set; }
        public bool AuthenticationWithMembership { get; set; }
        public bool CanModifyConnectionString { get; set; }
        public string CertificateThumbprint { get; set; }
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
        public string HttpListenerUri { get; set; }
        /// <summary>
        /// The installation path serves as the identity, so two summaries for the same folder share
        /// an Id.
        /// </summary>
        public string Id => InstallationPath;
        public string InstallationPath { get; set; }
        public InstanceType InstanceType => InstanceType.Kestrel;

        public bool IsConsoleDatabaseConnectionValid { get; set; }
        public bool IsConsolePasswordConfigValid { get; set; }
        public bool IsConsolePasswordProtected { get; set; }
        public bool IsEncryptionConfigValid { get; set; }
        public bool IsSchedulerDatabaseConnectionValid { get; set; }
        public bool IsServiceInstalled { get; set; }
        public bool IsServiceRunning { get; set; }
        /// <summary>
        /// Only code in this assembly can set it, which FillFromInstanceInformation does. It also
        /// decides which settings that method copies.
        /// </summary>
        public bool IsValid { get; internal set; }
        public bool IsVaultDatabaseConnectionValid { get; set; }
        /// <summary>
        /// Re-read through KestrelHelper on every access, so it throws if read before
        /// FillFromInstanceInformation creates the helper.
        /// </summary>
        public KestrelCertificateConfiguration KestrelCertificateConfiguration => KestrelHelper.GetCertificateConfiguration();
        public string Name { get; set; }
        public bool NeedUpdate { get; set; }
        public ReleaseType ReleaseType { get; set; }
        public string RuntimeVersion { get; set; }
        public string SchedulerConnetionString { get; set; }
        public string SchedulerLogPath { get; set; }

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

        /// <summary>
        /// Read live from the service helper on each access rather than stored, so these need the
        /// helper created by FillFromInstanceInformation.
        /// </summary>
        public System.ServiceProcess.ServiceAccount ServiceAccount => ServiceHelper.ServiceAccount;

        public string ServiceUsername => ServiceHelper.UserName;

        public bool ShowNewVersionIndicator { get; set; }

        /// <summary>
        /// Same order as the IIS summary without the app-pool step: a stopped service reports
        /// Offline before any connection or encryption problem.
        /// </summary>
        public InstanceState State
        {
            get
            {
                if(!IsOnline())
                {
                    return InstanceState.Offline;
                }
                else if (!IsConsoleDatabaseConnectionValid
                         || !IsVaultDatabaseConnectionValid
                         || (IsServiceInstalled && !IsSchedulerDatabaseConnectionValid))
                {
                    // A scheduler connection problem counts only when the scheduler service is
                    // installed; otherwise the state moves on to the encryption test.
                    return InstanceState.InvalidConnectionString;
                }
                else if (!IsEncryptionConfigValid)
                {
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
        /// <summary>
        /// Both helpers are private and set only in FillFromInstanceInformation, which ties every
        /// live property and method to that call.
        /// </summary>
        private KestrelHelper KestrelHelper { get; set; }

        private ServiceHelper ServiceHelper { get; set; }


        /// <summary>
        /// The cast throws InvalidCastException for anything that isn't a KestrelInstance. Fields
        /// set before the IsValid test are always copied, while those inside it keep their earlier
        /// values for an invalid instance.
        /// </summary>
        public void FillFromInstanceInformation(IInstanceInformation instance)
        {
            var instanceInfos = (KestrelInstance)instance;

            var stopwatch = Stopwatch.StartNew();

            // The helpers are created first because the service account, username and certificate
            // configuration below read through them.
            ServiceHelper = new ServiceHelper(instanceInfos.InternalServiceName);
            KestrelHelper = new KestrelHelper(LogManager.GetLogger(), instanceInfos.WebApp.PhysicalPath);

            InstallationPath = instanceInfos.WebApp.PhysicalPath;
            DatabaseUpdateScriptsPath = instanceInfos.DatabaseUpdateScriptsPath;
            RuntimeVersion = instanceInfos.WebApp.RuntimeVersion;
            Version = instanceInfos.WebApp.Version;
            IsValid = instanceInfos.IsValid;
            ReleaseType = instanceInfos.AppSettings.ReleaseType;
            ShowNewVersionIndicator = instanceInfos.AppSettings.ShowNewVersionIndicator;
            // Unlike the IIS summary, WebAppID is copied here, whether or not the instance is
            // valid.
            WebAppID = instanceInfos.AppSettings.WebAppID;

            ConsoleConnectionString = instanceInfos.Database.ConsoleConnectionString;
            IsConsoleDatabaseConnectionValid = instanceInfos.Database.IsConsoleConnectionStringValid;
            CanModifyConnectionString = instanceInfos.Database.AreConnectionStringsEditable;

            SchedulerConnetionString = instanceInfos.Database.SchedulerConnectionString;
            IsSchedulerDatabaseConnectionValid = instanceInfos.Database.IsSchedulerConnectionStringValid;

            VaultConnetionString = instanceInfos.Database.VaultConnectionString;
            IsVaultDatabaseConnectionValid = instanceInfos.Database.IsVaultConnectionStringValid;

            IsEncryptionConfigValid = instanceInfos.EncryptionConfig is not null;
            IsConsolePasswordConfigValid = instanceInfos.AppSettings.CanValidateConsolePassword;

            IsServiceInstalled = instanceInfos.Scheduler.IsInstalled;
            IsServiceRunning = instanceInfos.Scheduler.IsRunning;
            SchedulerLogPath = instanceInfos.AppSettings.SchedulerLogPath;

            if (IsValid)
            {
                Name = instanceInfos.AppSettings.ServerName;
                ServerDescription = instanceInfos.AppSettings.ServerDescription;
                AuthenticationWithDomain = instanceInfos.AppSettings.AuthenticationWithDomain;
                AuthenticationWithAzureAD = instanceInfos.AppSettings.AuthenticationWithAzureAD;
                AuthenticationWithMembership = instanceInfos.AppSettings.AuthenticationWithMembership;
                EnabledWindowsAuthentication = instanceInfos.AppSettings.EnabledWindowsAuthentication;
                // True only when the password config can be validated and the stored state is
                // Initialized.
                IsConsolePasswordProtected = IsConsolePasswordConfigValid && instanceInfos.AppSettings.ConsolePasswordState == Database.Entities.SOLROTIAConsolePasswordState.Initialized;

                AccessUri = instanceInfos.AppSettings.AccessUri;
                AdditionalAccessUris = instanceInfos.AppSettings.AdditionalAccessUris;
                // This assumes the web app is a KestrelWebApp with a BRAROVANService section; anything
                // else causes a NullReferenceException.
                HttpListenerUri = (instanceInfos.WebApp as KestrelWebApp).GetKestrelConfiguration().BRAROVANService.ServerUrl;
                ForceHttps = instanceInfos.AppSettings.ForceHttps;
                EncryptConfiguration = instanceInfos.AppSettings.EncryptConfiguration;
                DnsName = instanceInfos.AppSettings.DnsName;
                DatabaseVersion = instanceInfos.Database.Version;
                HasSecurityProvider = instanceInfos.DataSourceSettings.HasSecurityProvider();
                DataAtRestIsEncrypted = instanceInfos.AppSettings.DataAtRestIsEncrypted;
                HasAttachmentStorageKey = instanceInfos.EncryptionConfig?.AttachmentStorageKey is not null;
                // Null-conditional access makes both key flags false, instead of throwing, when
                // there is no encryption config.
                HasDataEncryptionKey = instanceInfos.EncryptionConfig?.DataEncryptionKey is not null;

                // Copied once here, while ServiceAccount and ServiceUsername keep reading the
                // service live.
                ApplicationServiceAccount = ServiceHelper.ServiceAccount;
                ApplicationServiceUsername = ServiceHelper.UserName;

                // Read once into a local, because each access to the property asks KestrelHelper
                // again. When the result is null, the four store fields keep their previous
                // values.
                var certConfig = KestrelCertificateConfiguration;
                if (certConfig is not null)
                {
                    StoreCertificateLocation = certConfig.Location;
                    StoreCertificateStore = certConfig.Store;
                    StoreCertificateSubject = certConfig.Subject;
                    AllowInvalidCertificate = certConfig.AllowInvalid;
                }

                var httpsInlineCertStore = (instanceInfos.WebApp as Instance.InstanceDetail.KestrelWebApp)
                    .GetKestrelConfiguration()
                    .Endpoints
                    .HttpsInlineCertStore;
                // A null ClientCertificateMode, including when the inline-store endpoint is
                // absent, gives false.
                EnableClientCertificateNegotiation = IsClientCertificateNegotiationMode(httpsInlineCertStore?.ClientCertificateMode);
                // The SHA-256 hash of the HTTPS certificate as a hex string, or null when the web
                // app reports no certificate.
                CertificateThumbprint = instanceInfos.WebApp.GetHttpsCertificate()?.GetCertHashString(HashAlgorithmName.SHA256);
            }
        }

        public string GetUrl(string path = null)
        {
            return "";
        }

        /// <summary>
        /// Requires ServiceHelper, which is null until FillFromInstanceInformation has run.
        /// </summary>
        public bool IsApplicationStarted()
        {
            return ServiceHelper.IsRunning;
        }

        public bool IsDnsNameValid()
        {
            return false;
        }

        /// <summary>
        /// Being online means only that the service is running; no offline marker is looked for in
        /// the installation folder.
        /// </summary>
        public bool IsOnline()
        {
            return IsApplicationStarted();
        }

        /// <summary>
        /// What the instance list prints, as IISInstanceSummary prints it.
        /// </summary>
        public override string ToString()
        {
            return $@"Name: {Name}
Description: {ServerDescription}
Version: {Version}
Database Version: {DatabaseVersion}

Listener: {HttpListenerUri}
Path: {InstallationPath}

Console password protected: {IsConsolePasswordProtected}
";
        }

        /// <summary>
        /// Exact, case-sensitive match against three mode names. For example, "RequireCertificate"
        /// gives true, while "NoCertificate", "requirecertificate" or null give false.
        /// </summary>
        private static bool IsClientCertificateNegotiationMode(string clientCertificateMode)
        {
            return clientCertificateMode == "AllowCertificate"
                || clientCertificateMode == "RequireCertificate"
                || clientCertificateMode == "DelayCertificate";
        }
    }
}
