/*
 * Exposes one instance's stored settings as typed properties over a single AppSettingsManager,
 * which is filled from the database adapter the first time any setting is touched. Getters read a
 * key and fall back to a default when it is missing or cannot be parsed. Setters change only the
 * manager in memory, and Save sends the changed settings back through the same adapter, so edits
 * are lost unless Save runs. Console password data and syslog settings are also loaded lazily and
 * then cached for the life of the object. With no adapter, every database call is skipped through
 * the null-conditional operator.
 */
using System;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Newtonsoft.Json;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace SOLROTIA.Console.Common.Business.Instance.InstanceDetail
{
    public class AppSettings
    {
        #region Variables

        /// <summary>
        /// Loaded from the database on first read and then cached; it stays null when there is no
        /// adapter or no stored password configuration.
        /// </summary>
        private readonly Lazy<ConsolePassword> consolePasswordConfig;
        private readonly Lazy<SOLROTIAConsolePasswordState> consolePasswordState;
        private readonly IDatabaseAdapter databaseAdapter;
        private readonly EncryptionConfig encryptionConfig;
        private readonly Lazy<AppSettingsManager> settingManager;
        private readonly Lazy<SysLogSettings> syslogSettings;

        #endregion

        #region Properties

        public string AccessUri
        {
            get => SettingManager.GetString("AccessUri");
            set => SettingManager.SetAppSetting("AccessUri", value);
        }

        /// <summary>
        /// The list is stored as one JSON array string under a single key. A stored JSON null reads
        /// back as an empty array, and assigning null writes "[]".
        /// </summary>
        public string[] AdditionalAccessUris
        {
            get => JsonConvert.DeserializeObject<string[]>(SettingManager.GetString("AdditionalAccessUris")) ?? Array.Empty<string>();
            set => SettingManager.SetAppSetting("AdditionalAccessUris", JsonConvert.SerializeObject(value ?? Array.Empty<string>()));
        }

        public bool AuthenticationWithAzureAD
        {
            get => SettingManager.GetBool("AuthenticationWithAzureAD", false);
            set => SettingManager.SetAppSetting("AuthenticationWithAzureAD", value);
        }

        public bool AuthenticationWithDomain
        {
            get => SettingManager.GetBool("AuthenticationWithDomain", false);
            set => SettingManager.SetAppSetting("AuthenticationWithDomain", value);
        }

        public bool AuthenticationWithMembership
        {
            get => SettingManager.GetBool("AuthenticationWithMembership", false);
            set => SettingManager.SetAppSetting("AuthenticationWithMembership", value);
        }

        /// <summary>
        /// Reading this runs the database lookup for the password configuration the first time it
        /// is used.
        /// </summary>
        public bool CanValidateConsolePassword => ConsolePasswordConfig != null;

        public SOLROTIAConsolePasswordState ConsolePasswordState => consolePasswordState.Value;

        public bool ContainSettings => SettingManager.ContainSettings;

        /// <summary>
        /// The property name differs from the stored key, EncryptData, which is the name the
        /// database holds.
        /// </summary>
        public bool DataAtRestIsEncrypted
        {
            get => SettingManager.GetBool("EncryptData", false);
            set => SettingManager.SetAppSetting("EncryptData", value);
        }

        public string DnsName
        {
            get => SettingManager.GetString("DnsName");
            set => SettingManager.SetAppSetting("DnsName", value);
        }

        public bool EnabledWindowsAuthentication
        {
            get => SettingManager.GetBool("EnabledWindowsAuthentication", false);
            set => SettingManager.SetAppSetting("EnabledWindowsAuthentication", value);
        }

        public bool EncryptConfiguration
        {
            get => SettingManager.GetBool("EncryptConfiguration", false);
            set => SettingManager.SetAppSetting("EncryptConfiguration", value);
        }

        public bool ForceHttps
        {
            get => SettingManager.GetBool("ForceHttps", false);
            set => SettingManager.SetAppSetting("ForceHttps", value);
        }

        public string GatewayPrivateKey
        {
            get => SettingManager.GetString("GatewayPrivateKey");
            set => SettingManager.SetAppSetting("GatewayPrivateKey", value);
        }

        public string GatewayPublicKey
        {
            get => SettingManager.GetString("GatewayPublicKey");
            set => SettingManager.SetAppSetting("GatewayPublicKey", value);
        }

        /// <summary>
        /// This flag and the three legacy domain properties below are read-only here, with no
        /// setters. They read the keys MultiDomainMigrationDone, AuthenticationDomain,
        /// AdministrationPassword and AdministrationUsername.
        /// </summary>
        public bool IsMultiDomainMigrationDone => SettingManager.GetBool("MultiDomainMigrationDone", false);

        public string LegacyDomainName => SettingManager.GetString("AuthenticationDomain");

        public string LegacyDomainPassword => SettingManager.GetString("AdministrationPassword");

        public string LegacyDomainUsername => SettingManager.GetString("AdministrationUsername");

        public ReleaseType ReleaseType
        {
            // Parsing ignores case, so "current" and "Current" give the same value. A missing or
            // unrecognized value falls back to ReleaseType.Current, and the setter stores the enum
            // name.
            get => Enum.TryParse(SettingManager.GetString("ReleaseType"), true, out ReleaseType detected) ? detected : ReleaseType.Current;
            set => SettingManager.SetAppSetting("ReleaseType", value.ToString());
        }

        public string SchedulerLogPath
        {
            get => SettingManager.GetString("SchedulerLogPath");
            set => SettingManager.SetAppSetting("SchedulerLogPath", value);
        }

        public string ServerDescription
        {
            get => SettingManager.GetString("ServerDescription");
            set => SettingManager.SetAppSetting("ServerDescription", value);
        }

        public string ServerName
        {
            get => SettingManager.GetString("ServerName");
            set => SettingManager.SetAppSetting("ServerName", value);
        }

        public AppSettingsManager SettingManager => settingManager.Value;

        /// <summary>
        /// Unlike the other flags, this one defaults to true when the key is absent.
        /// </summary>
        public bool ShowNewVersionIndicator
        {
            get => SettingManager.GetBool("ShowNewVersionIndicator", true);
            set => SettingManager.SetAppSetting("ShowNewVersionIndicator", value);
        }

        public SysLogSettings SysLogSettings => syslogSettings.Value;

        /// <summary>
        /// The stored key is spelled UserLicenceTypeMode. The getter and setter both use that
        /// spelling, so they must change together.
        /// </summary>
        public UserLicenseTypeMode UserLicenseTypeMode
        {
            get => SettingManager.GetEnum<UserLicenseTypeMode>("UserLicenceTypeMode", UserLicenseTypeMode.Default);
            set => SettingManager.SetAppSetting("UserLicenceTypeMode", value);
        }

        public string WebAppID
        {
            get => SettingManager.GetString("WebAppID");
            set => SettingManager.SetAppSetting("WebAppID", value);
        }

        private ConsolePassword ConsolePasswordConfig => consolePasswordConfig.Value;

        #endregion

        public AppSettings(IDatabaseAdapter databaseAdapter, EncryptionConfig encryptionConfig)
        {
            this.databaseAdapter = databaseAdapter;
            this.encryptionConfig = encryptionConfig;
            // Lazy defers the database read until the first property access, so constructing an
            // AppSettings never touches the database.
            settingManager = new Lazy<AppSettingsManager>(InitializeAppSettings);
            consolePasswordConfig = new Lazy<ConsolePassword>(() => this.databaseAdapter?.GetSOLROTIAConsolePassword(encryptionConfig));
            // A missing adapter and a missing password configuration both report PasswordDisabled.
            consolePasswordState = new Lazy<SOLROTIAConsolePasswordState>(() => ConsolePasswordConfig?.PasswordState ?? SOLROTIAConsolePasswordState.PasswordDisabled);
            // This snapshot is built once from the manager. Later SetAppSetting calls on the
            // syslog keys are not reflected in SysLogSettings on this instance. The port defaults
            // to 0 and the two enums to their default values.
            syslogSettings = new Lazy<SysLogSettings>(() =>
            {
                return new SysLogSettings
                {
                    SyslogServerEnabled = SettingManager.GetBool("SyslogServerEnabled", false),
                    SyslogServerPort = SettingManager.GetInt("SyslogServerPort", 0),
                    SyslogServerHostName = SettingManager.GetString("SyslogServerHostName"),
                    SyslogServerProtocol = SettingManager.GetEnum("SyslogServerProtocol", default(SyslogSenderProtocol)),
                    SyslogServerFramingMode = SettingManager.GetEnum("SyslogServerFramingMode", default(SyslogFramingMode))
                };
            });
        }

        internal void Save()
        {
            // Reading SettingManager here loads the settings from the database first if nothing
            // had touched them yet; only the manager's DirtyAppSettings are then passed on.
            databaseAdapter?.SaveAppSettings(SettingManager.DirtyAppSettings, encryptionConfig);
        }

        #region Methods

        private AppSettingsManager InitializeAppSettings()
        {
            AppSettingsManager appSettingsManager = new AppSettingsManager();
            // With no adapter, SetAppSettings receives null and the manager starts without stored
            // values.
            appSettingsManager.SetAppSettings(databaseAdapter?.GetAppSettings(encryptionConfig));

            return appSettingsManager;
        }

        #endregion
    }
}
