/*
 * Holds the state shared by the standalone scheduler actions and their steps. Many values are
 * resolved on first read and then cached. The installation path comes from the argument or from
 * the installed service's executable. The connection string comes from the arguments or from the
 * installed service's stored data. The database adapter, scheduler settings, service manager and
 * latest version are built lazily from those values. The constructor already reads the database
 * adapter and, through it, the connection string and the encryption config, so these lookups
 * happen when the object is created. Steps change the shared state later, for example
 * EncryptionConfig, DecryptConfigFile and SchedulerAppId.
 */
using Daldevel.RemoteDesktopManager;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using Daldevel.Utils;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Models;
using Daldevel.Server.EncryptionConfiguration.Models;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;

public class InstallSchedulerStandaloneConfiguration : 
    IConfirmActionConfiguration, IUpgradeConfiguration, IDeployContentConfiguration, IInstallSchedulerConfiguration, ISchedulerLeastPermissionsConfiguration, IUninstallServiceConfiguration
{
    private readonly AppSettingsManager appSettingsManager = new();
    private Func<string, bool>? confirm;
    private EncryptionConfig? encryptionConfig;
    private string? installationPath;
    private string? schedulerConnectionString;
    private readonly Lazy<IDatabaseAdapter> databaseAdapter;
    private readonly Lazy<SOLROTIAProductVersion> latestVersion;
    private readonly Lazy<SchedulerSettings> schedulerSettings;
    private readonly Lazy<SchedulerServiceManager> serviceManager;

    public InstallSchedulerStandaloneConfiguration(InstallSchedulerStandaloneArguments arguments, ILogger logger)
    {
        Arguments = arguments;
        Logger = logger;
        // The settings capture InstallationPath at their first use, and the service manager on the
        // next line is built from those same cached settings.
        schedulerSettings = new(() => new SchedulerSettings(String.Empty, InstallationPath, null));
        serviceManager = new(() => new SchedulerServiceManager(schedulerSettings.Value));
        latestVersion = new(() => SOLROTIAVersionRepository.GetLatestVersion(ReleaseType));
        databaseAdapter = new(() => DatabaseAdapterFactory.GetDatabaseAdapter(SchedulerConnectionString, Logger));
        // The temp folder name is the local time formatted down to the minute, so two runs started
        // within the same minute get the same name.
        TempFolder = new(DateTime.Now.ToString("yyyy-MM-dd-HH-mm"));
        // Reading DatabaseAdapter forces the lazy adapter, and with it SchedulerConnectionString.
        // The EncryptionConfig argument is evaluated only when the adapter is non-null, and that
        // read fills the cached installation path.
        appSettingsManager.SetAppSettings(DatabaseAdapter?.GetAppSettings(EncryptionConfig));
    }

    public InstallSchedulerStandaloneArguments Arguments { get; }

    /// <summary>
    /// Reads the installationPath field directly instead of the property, so the paths use whatever
    /// the first InstallationPath read has cached.
    /// </summary>
    public IEnumerable<BackupConfigurationFile> ConfigurationBackupFiles =>
    [
        new BackupConfigurationFile("Daldevel.Server.Service.exe.config", FileUtils.Combine(installationPath, "bin"), TempFolder.TempBackupConfigDirectory),
        new BackupConfigurationFile("appsettings.json", installationPath, TempFolder.TempBackupConfigDirectory)
    ];

    public Func<string, bool> Confirm
    {
        // When Quiet is set or no callback was assigned, every prompt is answered yes. For
        // example, with Quiet true, ValidateArgumentsStep's encryption prompt always passes.
        get => Quiet == false && confirm != null ? confirm : _ => true;
        set => confirm = value;
    }

    public bool Contained => DatabaseAdapter.Contained;
    public string CurrentInstanceName => String.Empty;
    public IDatabaseAdapter DatabaseAdapter => databaseAdapter.Value;
    public string? DatabaseScriptsPath { get; }
    public bool DecryptConfigFile { get; set; }
    public bool EncryptConfigFile => appSettingsManager.GetBool("EncryptConfiguration", false);

    public EncryptionConfig? EncryptionConfig
    {
        // Until a value is assigned, each read loads the config again from InstallationPath;
        // nothing is cached here.
        get => encryptionConfig ?? EncryptionConfigManager.GetConfig(InstallationPath);
        set => encryptionConfig = value;
    }

    SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;

    public string InstallationPath
    {
        get
        {
            // The value is cached only when it is non-empty. An empty result from the service
            // lookup is therefore recomputed on the next read.
            if (String.IsNullOrEmpty(installationPath))
            {
                installationPath = String.IsNullOrEmpty(Arguments.InstallationPath)
                    ? SchedulerServiceManager.GetSchedulerDirectory(new ServiceHelper(SchedulerSettings.ServiceBaseName(false))?.ExePath)
                    : Arguments.InstallationPath;
            }

            return installationPath;
        }
    }

    public SOLROTIAProductVersion LatestVersion => latestVersion.Value;
    public ILogger Logger { get; }
    public string? ManagementToolDBUser { get; }
    public bool Quiet { get; }

    public ReleaseType ReleaseType
    {
        get
        {
            // Parsing ignores case. A null or unrecognised argument falls back to
            // ReleaseType.Current instead of failing.
            if (!Enum.TryParse<ReleaseType>(Arguments.ReleaseType, true, out var releaseType))
            {
                return ReleaseType.Current;
            }
            return releaseType;
        }
    }

    public Guid SchedulerAppId { get; set; }

    public string? SchedulerConnectionString
    {
        get
        {
            // A non-empty cached value wins. A null result from the branches below is not cached,
            // so the lookup repeats on the next read.
            if (!String.IsNullOrEmpty(schedulerConnectionString))
            {
                return schedulerConnectionString;
            }

            // The && binds tighter than ||. The string is built from the arguments either for
            // SQLite or when both a scheduler username and a scheduler password are given.
            // Otherwise it is read from the installed service at SchedulerServicePath.
            if (Arguments.DatabaseType == DatabaseEngine.Sqlite ||
                !String.IsNullOrEmpty(Arguments.SchedulerDatabaseUsername) && !String.IsNullOrEmpty(Arguments.SchedulerDatabasePassword))
            {
                schedulerConnectionString = BuildConnectionString(Arguments.SchedulerDatabaseUsername, Arguments.SchedulerDatabasePassword);
            }
            else
            {
                if (SchedulerServiceConnectionStringDataStoreFactory.Get(SchedulerSettings.SchedulerServicePath, Logger) is { } connectionStringDataStore)
                {
                    schedulerConnectionString = connectionStringDataStore.GetConnectionString();
                }
            }

            return schedulerConnectionString;
        }
    }

    public string? SchedulerDBUser { get; }

    public SchedulerSettings SchedulerSettings => schedulerSettings.Value;
    public (ServiceAccount, string?) SchedulerUser { get; }
    public ServiceAccount ServiceAccount => Arguments.ServiceAccount;
    public SchedulerServiceManager ServiceManager => serviceManager.Value;
    public string? ServicePassword => Arguments.ServicePassword;
    public string? ServiceUserName => Arguments.ServiceUserName;
    public string? SourceZipPath => Arguments.SourceZipPath;
    public TempFolderConfiguration TempFolder { get; }

    public bool InstallationFolderWasEmpty { get; set; }
    public bool UseWindowsUser => DatabaseAdapter.UseIntegratedSecurity;
    

    public bool CanAlterLoginUsers()
    {
        return DatabaseAdapter.CanAlterLoginUsers();
    }

    /// <summary>
    /// These explicit interface members all return the same lazily created adapter.
    /// </summary>
    IDatabaseAdapter ILeastPermissionsConfiguration.DatabaseAdapter => DatabaseAdapter;
    IDatabaseAdapter ISchedulerConfiguration.DatabaseAdapter => DatabaseAdapter;
    IDatabaseAdapter IUninstallServiceConfiguration.DatabaseAdapter => DatabaseAdapter;

    /// <summary>
    /// The flag is set first so that it appears among the dirty settings that are then saved with
    /// the current EncryptionConfig.
    /// </summary>
    public void ChangeConfigEncryption(bool encryptConfig)
    {
        appSettingsManager.SetAppSetting("EncryptConfiguration", encryptConfig);
        DatabaseAdapter.SaveAppSettings(appSettingsManager.DirtyAppSettings, EncryptionConfig);
    }

    public bool IsDbOwner()
    {
        return DatabaseAdapter.IsDbOwner();
    }

    public bool LoginExists(string userName)
    {
        return DatabaseAdapter.LoginExists(userName);
    }
    

    /// <summary>
    /// Reloads the settings from the database using the current EncryptionConfig. ImportKeysStep
    /// calls this after replacing the keys.
    /// </summary>
    public void SetAppSettings()
    {
        appSettingsManager.SetAppSettings(DatabaseAdapter.GetAppSettings(EncryptionConfig));
    }

    private string BuildConnectionString(string? specificUsername, 
        string? specificPassword)
    {
        var connectionStringParameters = GetConnectionStringParameters();
        // Only null falls back to the value built from the arguments. An empty string passed here
        // overrides it.
        connectionStringParameters.UserId = specificUsername ?? connectionStringParameters.UserId;
        connectionStringParameters.Password = specificPassword ?? connectionStringParameters.Password;
        return ConnectionStringFactory.BuildConnectionString(connectionStringParameters);
    }

    private ConnectionStringParameters GetConnectionStringParameters()
    {
        return ConnectionStringFactory.CreateConnectionStringParameters(Arguments);
    }
}
