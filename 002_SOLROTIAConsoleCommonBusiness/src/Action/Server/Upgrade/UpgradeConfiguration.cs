/*
 * Holds the shared state for a server upgrade run and passes it to every step. It combines the
 * command-line arguments with values read live from the current instance's app settings, web app
 * and scheduler. It also implements several configuration interfaces, so the pre-install,
 * least-permission and access-right steps can reuse the same object. The upgrade version, the
 * release type and the latest downloadable version are derived on demand. The header, proxy and
 * scheduler data are loaded by RefreshCurrentInstanceinformation, so that method must run before
 * those members are read.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Interfaces;
using SOLROTIA.Console.Common.Business.Models;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using Daldevel.Utils;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade
{
    public class UpgradeConfiguration : SOLROTIAServerConfiguration<UpgradeArguments>, IPreInstallConfiguration, IActionConfiguration, ISchedulerLeastPermissionsConfiguration, ILeastPermissionsConfiguration, IVaultLeastPermissionsConfiguration, IUpgradeConfiguration, IAccessRightsConfiguration
    {
        /// <summary>
        /// The latest version is looked up only on the first read of LatestVersion, using the
        /// ReleaseType in effect at that moment, and the result is then cached for the rest of the
        /// run.
        /// </summary>
        private readonly Lazy<SOLROTIAProductVersion> latestVersion;
        private PreInstallInformation preInstallInformation;
        /// <summary>
        /// This field is assigned only in RefreshCurrentInstanceinformation, so reading
        /// SchedulerSettings before that call fails on a null reference. Each refresh replaces it
        /// with a new lazy value built from the refreshed instance information.
        /// </summary>
        private Lazy<SchedulerSettings> schedulerSettings;

        public UpgradeConfiguration(UpgradeArguments argument, ILogger logger, ILockResolutionStrategy lockResolutionStrategy) : base(argument, logger)
        {
            // The stamp has minute resolution and is fixed for the whole run. It is passed to
            // TempFolderConfiguration, which builds the temporary directories used by the backup
            // and deploy steps.
            StartDateTimeStamp = DateTime.Now.ToString("yyyy-MM-dd-HH-mm");
            TempFolder = new TempFolderConfiguration(StartDateTimeStamp);

            latestVersion = new Lazy<SOLROTIAProductVersion>(() => SOLROTIAVersionRepository.GetLatestVersion(ReleaseType));
            LockResolutionStrategy = lockResolutionStrategy;
        }

        /// <summary>
        /// True only when the target version supports an access URI and the instance has none
        /// stored yet.
        /// </summary>
        public bool AccessUriNeeded => 
            VersionHelper.IsAccessUriSupported(UpgradeVersion) && string.IsNullOrEmpty(CurrentInstance.AppSettings.AccessUri);

        public string ApplicationPoolName => CurrentInstance.WebApp.ApplicationPoolName;

        public ProcessModelIdentityType AppPoolIdentityType => AppPoolUser.identityType;

        public string AppPoolName => CurrentInstance.WebApp.ApplicationPoolName;

        /// <summary>
        /// Each read calls GetAppPoolUser again, so AppPoolIdentityType and AppPoolUsername each
        /// perform their own lookup.
        /// </summary>
        public (ProcessModelIdentityType identityType, string username) AppPoolUser => CurrentInstance.WebApp.GetAppPoolUser();

        public String AppPoolUsername => AppPoolUser.username;

        /// <summary>
        /// A new array is built on every read. Each entry pairs a file name in the installation
        /// path with its copy in the backup config directory, and a null CurrentInstanceInformation
        /// passes a null installation path.
        /// </summary>
        public IEnumerable<BackupConfigurationFile> ConfigurationBackupFiles => new[]
        {
            new BackupConfigurationFile("web.config",
                CurrentInstanceInformation?.InstallationPath,
                TempFolder.TempBackupConfigDirectory),
            new BackupConfigurationFile("appsettings.json",
                CurrentInstanceInformation?.InstallationPath,
                TempFolder.TempBackupConfigDirectory)
        };

        /// <summary>
        /// Callers must set this prompt callback before a step that asks for confirmation runs. It
        /// receives the message and returns whether to continue.
        /// </summary>
        public Func<string, bool> Confirm { get; set; }

        public WebConfigItem[] CustomHeaders { get; private set; }

        public bool ForceHttps => CurrentInstance.AppSettings.ForceHttps;

        public bool HasGatewayRedirectionRule { get; private set; }

        /// <summary>
        /// A legacy domain configuration counts only when the name, username and password are all
        /// non-empty. Any one missing makes this false.
        /// </summary>
        public bool HasLegacyDomainConfiguration =>
            !(string.IsNullOrEmpty(CurrentInstance.AppSettings.LegacyDomainName) ||
            string.IsNullOrEmpty(CurrentInstance.AppSettings.LegacyDomainPassword) ||
            string.IsNullOrEmpty(CurrentInstance.AppSettings.LegacyDomainUsername));

        public string InstallationPath => CurrentInstanceInformation.InstallationPath;

        public string InstallationZipPath => Arguments.UpgradeZipPath;

        public bool IsKestrelInstallation => Arguments.InstanceType == Instance.Enums.InstanceType.Kestrel;

        public bool IsMultiDomainMigrationDone => CurrentInstance.AppSettings.IsMultiDomainMigrationDone;

        public ServiceAccount KestrelServiceAccount
        {
            get
            {
                return CurrentInstance.ToInstanceSummary().ApplicationServiceAccount;
            }
        }
 
        public string KestrelServiceAccountUsername
        {
            get
            {
                return CurrentInstance.ToInstanceSummary().ApplicationServiceUsername;
            }
        }

        public SOLROTIAProductVersion LatestVersion => latestVersion.Value;

        public string LegacyDomainName => CurrentInstance.AppSettings.LegacyDomainName;

        public string LegacyDomainPassword => CurrentInstance.AppSettings.LegacyDomainPassword;

        public string LegacyDomainUsername => CurrentInstance.AppSettings.LegacyDomainUsername;

        public ILockResolutionStrategy LockResolutionStrategy { get; }

        public string LogFileName => FileUtils.Combine(TempFolder.TempRootServerDirectory, "log.txt");

        public bool LogOffice365BreakingChangeWarning => Arguments.LogOffice365BreakingChangeWarning;

        /// <summary>
        /// The console database user is taken from the UserId in the console connection string and
        /// not stored separately.
        /// </summary>
        public string ManagementToolDBUser => ConnectionStringParameters.FromSqlConnectionString(CurrentInstanceInformation.ConsoleConnectionString).UserId;

        public PreInstallCheckContext PreInstallCheckContext { get; set; }

        public PreInstallInformation PreInstallInformation
        {
            get => preInstallInformation;
            set => preInstallInformation = value;
        }

        public WebConfigItem[] Proxys { get; private set; }

        /// <summary>
        /// The argument is parsed case-insensitively. Example: "beta" yields the Beta value if the
        /// enum defines one, while a null or unknown argument falls back to the release type stored
        /// in the instance's app settings.
        /// </summary>
        public ReleaseType ReleaseType => Enum.TryParse(Arguments.ReleaseType, true, out ReleaseType releaseType) ? 
                                        releaseType :
                                        CurrentInstance.AppSettings.ReleaseType;

        public ServiceAccount SchedulerServiceAccount => SchedulerUser.account;

        public string SchedulerServiceUsername => SchedulerUser.username;

        public SchedulerSettings SchedulerSettings => schedulerSettings.Value;

        public (ServiceAccount account, string username) SchedulerUser => (CurrentInstance.Scheduler.ServiceAccount, CurrentInstance.Scheduler.UserName);

        public bool ShouldAddSchedulerRights => CurrentInstance.Scheduler.IsInstalled;

        public string StartDateTimeStamp { get; }

        public TempFolderConfiguration TempFolder { get; }

        /// <summary>
        /// An explicit version argument wins. Otherwise the version is worked out from the upgrade
        /// zip path and the release type argument.
        /// </summary>
        public string UpgradeVersion => Arguments.UpgradeVersion ?? VersionHelper.GetVersion(Arguments.UpgradeZipPath, Arguments.ReleaseType);

        /// <summary>
        /// These explicit interface members expose database and user details to the
        /// least-permission steps without adding them to the class's public surface. Each scheduler
        /// or vault user is read from its own connection string.
        /// </summary>
        bool ILeastPermissionsConfiguration.Contained => DatabaseAdapter.Contained;

        Business.Database.IDatabaseAdapter ILeastPermissionsConfiguration.DatabaseAdapter => DatabaseAdapter;

        string ILeastPermissionsConfiguration.DatabaseScriptsPath => CurrentInstanceInformation.DatabaseUpdateScriptsPath;

        string ISchedulerLeastPermissionsConfiguration.SchedulerDBUser => ConnectionStringParameters.FromSqlConnectionString(CurrentInstance.Database.SchedulerConnectionString).UserId;

        bool ILeastPermissionsConfiguration.UseWindowsUser => DatabaseAdapter.UseIntegratedSecurity;

        string IVaultLeastPermissionsConfiguration.VaultDBUser => ConnectionStringParameters.FromSqlConnectionString(CurrentInstance.Database.VaultConnectionString).UserId;

        public bool LoginExists(string userName) => DatabaseAdapter.LoginExists(userName);

        public void MergeCustomHeaders()
        {
            // The headers loaded during refresh are filtered first and then merged with the web
            // app's current headers, so server-managed headers are not carried over on newer
            // versions.
            CustomHeaders = CurrentInstance.WebApp.MergeCustomHttpHeaders(RemoveServerManageHeader(CustomHeaders));
        }

        public void MergeProxys()
        {
            Proxys = CurrentInstance.WebApp.MergeProxys(Proxys);
        }

        public override void RefreshCurrentInstanceinformation()
        {
            base.RefreshCurrentInstanceinformation();
            // The scheduler settings are rebuilt lazily, so they are only constructed if a later
            // step reads them.
            schedulerSettings = new Lazy<SchedulerSettings>(() => new SchedulerSettings(CurrentInstanceInformation));
            CustomHeaders = CurrentInstance.WebApp.GetCustomHeaders();
            Proxys = CurrentInstance.WebApp.GetProxys();
            HasGatewayRedirectionRule = CurrentInstance.WebApp.HasGatewayRedirectionRule();
        }

        public void SaveAccessUris()
        {
            CurrentInstance.AppSettings.AccessUri = Arguments.AccessUri;
            CurrentInstance.AppSettings.AdditionalAccessUris = Arguments.AdditionalAccessUris;
            CurrentInstance.AppSettings.Save();
        }

        /// <summary>
        /// The instance is saved only when the release type actually changes, which avoids a
        /// needless write.
        /// </summary>
        public void UpdateReleaseType()
        {
            if (CurrentInstance.AppSettings.ReleaseType == ReleaseType)
            {
                return;
            }

            CurrentInstance.AppSettings.ReleaseType = ReleaseType;
            CurrentInstance.Save();
        }

        private WebConfigItem[] RemoveServerManageHeader(WebConfigItem[] customHeaders)
        {
            // Instances older than 2022.2 keep all their headers. For 2022.2 and later, the listed
            // security headers are dropped by case-insensitive name. Example: at version 2023.1,
            // "x-frame-options" is removed while any header not in the list stays.
            if (new Version(CurrentInstance.WebApp.Version) < new Version(2022, 2))
            {
                return customHeaders;
            }

            var serverManagedHeaders = new[] { "Content-Security-Policy", "X-Powered-By", "X-Frame-Options", "X-Content-Type-Options", "Strict-Transport-Security", "X-XSS-Protection", "Referrer-Policy" };
            return customHeaders.Where(h => !serverManagedHeaders.Any(smh => h.Name.Equals(smh, StringComparison.OrdinalIgnoreCase))).ToArray();
        }
    }
}
