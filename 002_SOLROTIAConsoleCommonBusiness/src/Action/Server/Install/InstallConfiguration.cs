/*
 * Collects the settings an install run needs from InstallArguments and exposes them through the
 * many step configuration interfaces it implements, so each step reads one shared object. The
 * constructor sets a minute-resolution timestamp, the temp folder built from it, and the console,
 * vault and scheduler connection strings. Values that need the database or a version lookup are
 * held in Lazy fields and computed on first read: the encryption setting and the latest product
 * and gateway versions. Settable flags such as ExistingApplicationPool are filled in by callers,
 * for example the ApplicationPool validation. Blank arguments fall back to defaults: https, port
 * 443, all IP addresses and "Default Web Site".
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Validation;
using Daldevel.Utils;
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install
{
    public class InstallConfiguration : SOLROTIAServerConfiguration<InstallArguments>, IConfirmActionConfiguration, IPreInstallConfiguration,
        IVaultLeastPermissionsConfiguration, ISchedulerLeastPermissionsConfiguration, IInstallDaldevelGatewaySideBySideConfiguration, IInstallDaldevelGatewayConfiguration,
        IInstallMsiDaldevelGatewayConfiguration, IDeployContentConfiguration, IGenerateRecoveryKitConfiguration,
        IAccessRightsConfiguration
    {
        /// <summary>
        /// Lazy because the value may come from app settings read through DatabaseAdapter. It is
        /// computed once, on the first read of DisableEncryptConfig.
        /// </summary>
        private readonly Lazy<bool> disableEncryptConfig;
        /// <summary>
        /// Generated once per configuration instance, so every read of GatewayId during one run
        /// returns the same value.
        /// </summary>
        private readonly Guid gatewayId = Guid.NewGuid();
        private readonly Lazy<GatewayProductVersion> gatewayLatestVersion;
        private readonly Lazy<SOLROTIAProductVersion> latestVersion;
        /// <summary>
        /// Backing value for Confirm. While it stays null, Confirm answers yes to every prompt.
        /// </summary>
        private Func<string, bool> confirm;

        public InstallConfiguration(InstallArguments arguments, ILogger logger) : base(arguments, logger)
        {
            // Has minute precision only, so two runs started in the same minute get the same stamp
            // and therefore the same temp folder.
            StartDateTimeStamp = DateTime.Now.ToString("yyyy-MM-dd-HH-mm");
            TempFolder = new TempFolderConfiguration(StartDateTimeStamp);
            // InitializeDatabaseAdapter builds the adapter from ConsoleConnectionString, so this
            // string must be set before the adapter is first created.
            InitializeConnectionStrings();

            this.disableEncryptConfig = new Lazy<bool>(this.InitializeDisableEncryptConfig);
            // The lambdas read ReleaseType and GatewayReleaseType at first access, not here, so
            // later argument changes still count until the value is first read.
            this.latestVersion = new Lazy<SOLROTIAProductVersion>(() => SOLROTIAVersionRepository.GetLatestVersion(this.ReleaseType));
            this.gatewayLatestVersion = new Lazy<GatewayProductVersion>(() => GatewayVersionRepository.GetLatestVersion(this.GatewayReleaseType));
        }

        public static string AppDataFolder => "App_Data";

        /// <summary>
        /// The name is resolved in this order: an explicit AppPoolName; otherwise the cleaned
        /// WebApplicationName; if that cleans to blank, the cleaned WebsiteName. For example, with
        /// no AppPoolName, a web application name that cleans to empty, and no website name, the
        /// pool is named after the cleaned "Default Web Site".
        /// </summary>
        public string ApplicationPoolName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Arguments.AppPoolName))
                    return Arguments.AppPoolName;

                var appPoolName = IISHelper.CleanApplicationPoolName(Arguments.WebApplicationName);
                if (string.IsNullOrWhiteSpace(appPoolName))
                {
                    return IISHelper.CleanApplicationPoolName(WebsiteName);
                }

                return appPoolName;
            }
        }

        public ProcessModelIdentityType AppPoolIdentityType => Arguments.AppPoolIdentityType;

        public string AppPoolName => ApplicationPoolName;

        public string AppPoolUsername => Arguments.AppPoolUserName;

        public string AzureClientID => string.Empty;

        public string AzureClientSecret => string.Empty;

        public string AzureKeyVaultUri => string.Empty;

        public string AzureTenantID => string.Empty;

        public Func<string, bool> Confirm
        {
            // In quiet mode, or when no delegate was set, every prompt is answered true, so an
            // unattended run never waits for input.
            get => this.Quiet || this.confirm == null ? _ => true : this.confirm;
            set => this.confirm = value;
        }

        public string ConsoleConnectionString { get; private set; }

        /// <summary>
        /// An unparseable or missing save-location argument resolves to None, so in that case no
        /// kit is created.
        /// </summary>
        public bool CreateRecoveryKit => (this.RecoveryKitSaveLocation != RecoveryKitSaveLocation.None);

        public bool CreateWebsite { get; set; }

        public string[] CustomSqlProperties => Arguments.CustomSqlProperties;

        public string DatabaseUpdateScriptsPath => IISInstance.GetDBScriptPath(Arguments.GetSolrotiaFullPath());

        public bool DisableEncryptConfig => this.disableEncryptConfig.Value;

        public string EncryptionKeysPassword => Arguments.BackupEncryptionKeysPassword;

        public bool ExistingApplication { get; set; }

        public bool ExistingApplicationPool { get; set; }

        public bool ExistingDatabase { get; set; }

        public bool ExistingDatabaseHasAppSettings 
        { 
            get => Arguments.ExistingDatabaseHasAppSettings;
            set => Arguments.ExistingDatabaseHasAppSettings = value;
        }

        public bool ExistingDatabaseHasVersionNumber { get; set; }

        public bool ExistingDatabaseIsSolrotia { get; set; }

        public string GatewayCertificateFilePath => null;

        public string GatewayCertificatePassword => null;

        public string GatewayCertificatePrivateKeyFilePath => null;

        public string GatewayCertificateSource => null;

        public string GatewayCertificateStoreLocation => null;

        public string GatewayCertificateStoreName => null;

        public string GatewayCertificateSubjectName => null;

        /// <summary>
        /// Built on every read. A null AccessUri throws ArgumentNullException, and a relative one
        /// throws UriFormatException.
        /// </summary>
        public Uri GatewayExternalUrl => new Uri(Arguments.AccessUri);

        public int GatewayHttpListenerPort => Arguments.GatewayHttpListenerPort;

        public Guid GatewayId => this.gatewayId;

        public GatewayProductVersion GatewayLatestVersion => this.gatewayLatestVersion.Value;

        public bool GatewayListenerEnableHttps => false;

        public string GatewayMsiFilePath => Arguments.GatewayMsiFilePath;

        /// <summary>
        /// Not cached: each read creates a new AppSettings from the database adapter and the
        /// encryption config found at the install path. The stored PEM gateway key is then passed
        /// to RsaKeyHelper with the "PUBLIC KEY" label.
        /// </summary>
        public string GatewayProvisionerPublicKeyBase64
        {
            get
            {
                AppSettings appSettings = new AppSettings(DatabaseAdapter,
                    SOLROTIA.Common.Manager.EncryptionConfigManager.GetConfig(Arguments.GetSolrotiaFullPath()));
                return RsaKeyHelper.PemtoBase64Format(appSettings.GatewayPublicKey, "PUBLIC KEY");
            }
        }
        public string GatewayProvisionerPublicKeyFilePath => null;

        public string GatewayRecordingPath => Arguments.GatewayRecordingPath;

        public ReleaseType GatewayReleaseType => DaldevelGatewayHelper.ParseGatewayReleaseType(Arguments.GatewayReleaseType);
        public string GatewayServerDescription => Arguments.GatewayServerDescription;

        public string GatewayServerName => Arguments.GatewayServerName;

        public int GatewayTcpListenerPort => Arguments.GatewayTcpListenerPort;

        public InstallArguments InstallArguments => Arguments;

        public string InstallationPath => Arguments.GetSolrotiaFullPath();

        public bool InstallationFolderWasEmpty { get; set; }

        public bool IsKestrelInstallation => Arguments.KestrelInstallation;

        /// <summary>
        /// Meant for Kestrel installs only. If Arguments is not KestrelAdvancedInstallArguments,
        /// the as cast yields null and this getter, like the next one, throws.
        /// </summary>
        public ServiceAccount KestrelServiceAccount => (Arguments as KestrelAdvancedInstallArguments).KestrelServiceAccount;

        public string KestrelServiceAccountUsername => (Arguments as KestrelAdvancedInstallArguments).KestrelServiceAccountUsername;

        public SOLROTIAProductVersion LatestVersion => this.latestVersion.Value;

        public string LogFileName => FileUtils.Combine(this.TempFolder.TempRootServerDirectory, "log.txt");

        public string MainAccessUri => Arguments.AccessUri;

        /// <summary>
        /// Falls back to the shared DatabaseUserName only when the console username is null. An
        /// empty string is kept as it is.
        /// </summary>
        public string ManagementToolDBUser => Arguments.ConsoleDatabaseUsername ?? Arguments.DatabaseUserName;

        /// <summary>
        /// With no MSI path given, the installer is expected as DaldevelGateway.msi inside the temp
        /// gateway directory.
        /// </summary>
        public string MsiInstallerPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Arguments.GatewayMsiFilePath))
                    return Path.Combine(TempFolder.TempDaldevelGatewayDirectory, "DaldevelGateway.msi");

                return Arguments.GatewayMsiFilePath;
            }
        }

        public byte[] NewCertificateHash { get; set; }

        public string NewCertificateStore { get; set; }

        public Business.PreInstallCheck.PreInstallCheckContext PreInstallCheckContext { get; set; }

        public Business.PreInstallCheck.PreInstallInformation PreInstallInformation { get; set; }

        public bool Quiet => Arguments.Quiet;

        public string RecoveryKitPath => Arguments.CreateRecoveryKitPath;

        public bool RecoveryKitResponseTypeIncludePassword => Arguments.RecoveryKitResponseTypeIncludePassword;

        public RecoveryKitSaveLocation RecoveryKitSaveLocation
        {
            get
            {
                // The parse ignores case. A null or unknown value gives None, which turns off
                // recovery kit creation and the local write check.
                if (!Enum.TryParse(Arguments.RecoveryKitSaveLocation, true, out RecoveryKitSaveLocation result))
                {
                    return RecoveryKitSaveLocation.None;
                }
                return result;
            }
        }

        public ReleaseType ReleaseType
        {
            get
            {
                // Uses the same case-insensitive parse as above, but falls back to Current, which
                // the latest-version lookup then uses.
                if (!Enum.TryParse(Arguments.ReleaseType, true, out ReleaseType result))
                {
                    return ReleaseType.Current;
                }
                return result;
            }
        }

        public string SchedulerConnectionString { get; private set; }

        public ServiceAccount SchedulerServiceAccount => this.SchedulerUser.Item1;

        public string SchedulerServiceUsername => this.SchedulerUser.Item2;

        /// <summary>
        /// SchedulerServiceAccount and SchedulerServiceUsername simply split this tuple.
        /// </summary>
        public (ServiceAccount, string) SchedulerUser => (Arguments.ServiceAccount, Arguments.ServiceUserName);

        public bool ShouldAddSchedulerRights => Arguments.InstallScheduler;

        public string SourceZipPath => Arguments.SourceZipPath;

        public string StartDateTimeStamp { get; }

        public TempFolderConfiguration TempFolder { get; }

        public string VaultConnectionString { get; private set; }

        public string WebsiteHostName => Arguments.WebsiteHostName;

        public string WebsiteIpAddress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Arguments.WebsiteIpAddress))
                    return Arguments.WebsiteIpAddress;

                return "*"; // Website is configured for all ip address
            }
        }

        /// <summary>
        /// Only null triggers the default. An empty name stays empty.
        /// </summary>
        public string WebsiteName => Arguments.WebsiteName ?? "Default Web Site";

        public int WebsitePort
        {
            get
            {
                // Zero or a negative port falls back to 443, which matches the https default
                // below.
                if (Arguments.WebsitePort > 0)
                    return Arguments.WebsitePort;

                return 443;
            }
        }

        public string WebsiteProtocol
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Arguments.WebsiteProtocol))
                    return Arguments.WebsiteProtocol;

                return "https";
            }
        }
        (ProcessModelIdentityType, string) IVaultLeastPermissionsConfiguration.AppPoolUser => (Arguments.AppPoolIdentityType, Arguments.AppPoolUserName);
        /// <summary>
        /// These explicit interface members are visible only through their interfaces. They map
        /// interface-specific names onto arguments and onto the properties above.
        /// </summary>
        bool ILeastPermissionsConfiguration.Contained => DatabaseAdapter.Contained;

        IDatabaseAdapter ILeastPermissionsConfiguration.DatabaseAdapter => DatabaseAdapter;

        string ILeastPermissionsConfiguration.DatabaseScriptsPath => DatabaseUpdateScriptsPath;

        string IPreInstallConfiguration.InstallationZipPath => Arguments.SourceZipPath;

        /// <summary>
        /// The scheduler user falls back to the shared DatabaseUserName when no scheduler-specific
        /// username is given, the same way the console and vault users do.
        /// </summary>
        string ISchedulerLeastPermissionsConfiguration.SchedulerDBUser => Arguments.SchedulerDatabaseUsername ?? Arguments.DatabaseUserName;

        /// <summary>
        /// Gives the MSI step only the gateway subdirectory, while the public TempFolder exposes
        /// the whole folder configuration.
        /// </summary>
        string IInstallMsiDaldevelGatewayConfiguration.TempFolder => this.TempFolder.TempDaldevelGatewayDirectory;

        bool ILeastPermissionsConfiguration.UseWindowsUser => Arguments.DatabaseIntegratedSecurity;

        string IVaultLeastPermissionsConfiguration.VaultDBUser => Arguments.VaultDatabaseUsername ?? Arguments.DatabaseUserName;

        protected override IDatabaseAdapter InitializeDatabaseAdapter()
        {
            // Uses the console connection string, so database access from this configuration runs
            // under the console credentials.
            return DatabaseAdapterFactory.GetDatabaseAdapter(ConsoleConnectionString, Logger);
        }

        /// <summary>
        /// For Kestrel installs, WebAppID serves both as the suffix and as the friendly name. IIS
        /// installs pass null for the friendly name.
        /// </summary>
        protected override SchedulerServiceManager InitializeSchedulerServiceManager()
        {
            var suffix = BuildSuffix();
            var installationPath = Arguments.GetSolrotiaFullPath();
            string kestrelApplicationFriendlyName = Arguments.KestrelInstallation ? Arguments.WebAppID : null;
            return new SchedulerServiceManager(new SchedulerSettings(suffix, installationPath, kestrelApplicationFriendlyName));
        }

        /// <summary>
        /// The console string is reused when it is already set and either integrated security is on
        /// or no username is given. Because InitializeConnectionStrings builds the console string
        /// first, that first call always builds from arguments. For example, with integrated
        /// security on, the vault and scheduler then get exactly the console string.
        /// </summary>
        private string BuildConnectionString(string username, string password)
        {
            if (!string.IsNullOrWhiteSpace(this.ConsoleConnectionString) && 
                (Arguments.DatabaseIntegratedSecurity || string.IsNullOrWhiteSpace(username)))
            {
                return this.ConsoleConnectionString;
            }
            return Arguments.BuildConnectionString(username, password);
        }

        /// <summary>
        /// For IIS installs, a web application name of zero or one character, such as "/", falls
        /// back to the website name, which keeps the suffix from being empty.
        /// </summary>
        private string BuildSuffix()
        {
            if (Arguments.KestrelInstallation)
            {
                return Arguments.WebAppID;
            }

            if (Arguments.WebApplicationName.Length <= 1)
            {
                return WebsiteName;
            }
            return Arguments.WebApplicationName;
        }

        /// <summary>
        /// Inverts the stored EncryptConfiguration flag, so a database that encrypts its
        /// configuration yields false here.
        /// </summary>
        private bool GetDatabaseDisableEncryptConfig()
        {
            AppSettings appSettings = new AppSettings(DatabaseAdapter, SOLROTIA.Common.Manager.EncryptionConfigManager.GetConfig(Arguments.GetSolrotiaFullPath()));
            return !appSettings.EncryptConfiguration;
        }

        private void InitializeConnectionStrings()
        {
            this.ConsoleConnectionString = BuildConnectionString(Arguments.ConsoleDatabaseUsername, Arguments.ConsoleDatabasePassword);
            this.VaultConnectionString = BuildConnectionString(Arguments.VaultDatabaseUsername, Arguments.VaultDatabasePassword);
            this.SchedulerConnectionString = BuildConnectionString(Arguments.SchedulerDatabaseUsername, Arguments.SchedulerDatabasePassword);
        }

        /// <summary>
        /// The argument decides only when the database has no app settings; otherwise the database
        /// value wins. ExistingDatabaseHasAppSettings must be set before DisableEncryptConfig is
        /// first read, because the Lazy ignores any later change.
        /// </summary>
        private bool InitializeDisableEncryptConfig()
        {
            if (!this.ExistingDatabaseHasAppSettings)
                return Arguments.DisableEncryptConfig;

            return GetDatabaseDisableEncryptConfig();
        }
    }
}
