/*
 * Holds an in-memory, read-once copy of named application settings and converts their string
 * values into typed results. The constructor stores the connection string and encryption config,
 * then immediately pulls every setting row through a database adapter. Rows flagged Encrypt are
 * decrypted with the config's TokenStorageKey before they are cached by name. After construction
 * the dictionary is only read: each typed getter goes through GetSettingString and falls back to a
 * caller-given default when a name is absent, empty or unparsable. The static CreateAppSettings
 * builds the default row set without any instance, writing values in the same string forms the
 * getters parse.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Helper
{
    /// <summary>
    /// An instance never reloads, so settings changed in the database after construction are only
    /// seen through a new instance.
    /// </summary>
    public class AppSettingsHelper
    {
        #region Constants
        /// <summary>
        /// These setting names are shared by CreateAppSettings and the lookups. A caller's name
        /// must match exactly, because the cache dictionary uses the default case-sensitive ordinal
        /// string comparer.
        /// </summary>
        public const string DL_COMMON_EVENT_SUBSCRIPTION_ENABLED = "EventSubscriptionEnabled";
        public const string DL_COMMON_EVENT_SUBSCRIPTION_ENABLED_ON_DATETIME = "EventSubscriptionEnabledOnDateTime";
        public const string DL_COMMON_EVENT_SUBSCRIPTION_TIMEZONE_ID = "EventSubscriptionTimeZoneId";
        public const string DL_COMMON_ENCRYPT_CONFIGURATION = "EncryptConfiguration";
        public const string DL_COMMON_LOG_DEBUG = "LogDebug";
        public const string DL_COMMON_LOG_LANGUAGE = "LogLanguage";
        public const string DL_COMMON_SCHEDULER_LOG_PATH = "SchedulerLogPath";

        public const string DL_COMMON_SESSION_CACHING_TYPE = "SessionCachingType";
        public const string DL_COMMON_ADMINISTRATION_USERNAME = "AdministrationUsername";
        public const string DL_COMMON_ADMINISTRATION_PASSWORD = "AdministrationPassword";
        public const string DL_COMMON_VALID_TOKEN_TIME = "ValidTokenTime";
        public const string DL_COMMON_AVAILABLE_ALTERNATE_TWO_FACTOR = "AvailableAlternateTwoFactor";

        public const string DL_COMMON_BACKUP_ENABLED = "BackupEnabled";
        public const string DL_COMMON_BACKUP_JOB_TIMER = "BackupJobTimer";

        public const string DL_COMMON_SERVER_NAME = "ServerName";
        public const string DL_COMMON_SERVER_DESCRIPTION = "ServerDescription";
        public const string DL_COMMON_CAL_SERIAL = "CALSerial";
        public const string DL_COMMON_LAUNCHER_CAL_SERIAL = "LauncherCALSerial";
        public const string DL_COMMON_ALLOW_BROWSER_EXTENSION = "AllowBrowserExtension";
        public const string DL_COMMON_SOLROTIA_VERSION = "SolrotiaVersion";
        public const string DL_COMMON_SIGNALR_ENABLED = "SignalREnabled";

        public const string DL_COMMON_WINDOWS_EVENT_LOG_ENABLED = "WindowsEventLog";
        public const string DL_COMMON_SYSLOG_SERVER_ENABLED = "SyslogServerEnabled";
        public const string DL_COMMON_SYSLOG_SERVER_SERVER_NAME = "SyslogServerHostName";
        public const string DL_COMMON_SYSLOG_SERVER_PORT = "SyslogServerPort";
        public const string DL_COMMON_SYSLOG_SERVER_PROTOCOL = "SyslogServerProtocol";

        public const string DL_RADIUS_RADIUS_FAILEDOVER_SERVER_ENABLED = "RadiusRadiusFailedOverServerEnabled";
        public const string DL_RADIUS_RADIUS_FAILEDOVER_SERVER_PORT = "RadiusFailedOverServerPort";
        public const string DL_RADIUS_RADIUS_CLIENT_PORT = "RadiusClientPort";
        public const string DL_RADIUS_RADIUS_SERVER_PORT = "RadiusServerPort";
        public const string DL_RADIUS_RADIUS_SHARED_SECRET = "RadiusSharedSecret";
        public const string DL_RADIUS_RADIUS_FAILEDOVER_SERVER_SHARED_SECRET = "RadiusFailedOverSharedSecret";
        public const string DL_RADIUS_RADIUS_NAS_IDENTIFIER_ENABLED = "RadiusNasIdentifierEnabled";
        public const string DL_RADIUS_RADIUS_NAS_IDENTIFIER = "RadiusNasIdentifier";
        public const string DL_RADIUS_RADIUS_SERVER_IP = "RadiusServerIp";
        public const string DL_RADIUS_RADIUS_FAILEDOVER_SERVER_IP = "RadiusFailedOverServerIp";
        public const string DL_RADIUS_RADIUS_STRIP_USERNAME_DOMAIN = "RadiusStripUserNameDomain";
        public const string DL_RADIUS_VASCO_SOAP_TOKEN_MANUFACTURER = "VascoSoapComponentType";
        public const string DL_RADIUS_VASCO_SOAP_PASSWORD_FORMAT = "VascoSoapPasswordFormat";
        public const string DL_RADIUS_VASCO_SOAP_URL = "VascoSoapUrl";

        public const string DL_COMMON_PAM_ENABLED = "PamEnabled";
        public const string DL_COMMON_VALIDATE_MODE_TYPE = "ValidateModeType";
        public const string DL_COMMON_ENCRYPT_DATA = "EncryptData";
        #endregion
        #region Variables
        /// <summary>
        /// Maps each setting name to its plaintext value and is filled once by LoadAppSettings. It
        /// stays empty when no rows come back or encryptionConfig is null, and then every getter
        /// returns its default.
        /// </summary>
        private readonly Dictionary<string, string> appSettings = new Dictionary<string, string>();

        /// <summary>
        /// Kept only so GetAppSettingsDataTable can build its adapter during the constructor's
        /// load.
        /// </summary>
        private readonly string connectionString;
        /// <summary>
        /// Supplies TokenStorageKey for decrypting Encrypt rows. A null config skips loading
        /// entirely, including rows that are not encrypted.
        /// </summary>
        private readonly EncryptionConfig encryptionConfig;
        #endregion
        #region Events
        /// <summary>
        /// Relays adapter error messages. The load runs inside the constructor, before any caller
        /// can subscribe, so errors raised by that load reach no handler.
        /// </summary>
        public event Action<string> LogError;
        #endregion
        #region Constructors
        public AppSettingsHelper(string connectionString, EncryptionConfig encryptionConfig)
        {
            this.connectionString = connectionString;
            this.encryptionConfig = encryptionConfig;
            // Loading comes last so that connectionString and encryptionConfig are already set
            // when the adapter and decryption use them.
            LoadAppSettings();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Builds the defaults from the arguments alone. The server name and serial key are copied
        /// into ServerName and Serial. ForceHttps and EncryptConfiguration invert their disable
        /// flags, so disableHttps = true yields "False". Booleans are written as "True"/"False" and
        /// enums through ToString(), the forms GetAppSettingsBool and GetAppSettingsEnum read back.
        /// Encrypt only marks a row: the values here are plaintext, and this method encrypts
        /// nothing.
        /// </summary>
        public static IEnumerable<AppSetting> CreateAppSettings(string solrotiaServerName, string solrotiaServerSerialKey, bool disableHttps, bool disableEncryptConfig)
        {
            // Each call returns a new array, so callers can change the returned rows without
            // affecting later calls.
            return new[]
            {
                new AppSetting { Name = "AuthenticationDomainController"},
                new AppSetting { Name = "AuthenticationTrustedGroup", Encrypt = true, Value = string.Empty },
                new AppSetting { Name = "AuthenticationAzureSyncHours", Value = "0" }, // Azure sync
                new AppSetting { Name = "AuthenticationAzureSyncMinutes", Value = "30" }, // Azure sync              
                new AppSetting { Name = "AuthenticationMultiDomain", Value = "False" },
                new AppSetting { Name = "AuthenticationDomainSyncEnabled", Value = "False" },
                new AppSetting { Name = "AuthenticationDomainSyncHours", Value = "0" },
                new AppSetting { Name = "AuthenticationDomainSyncMinutes", Value = "30" },
                new AppSetting { Name = "AuthenticationDomain" },
                new AppSetting { Name = "ADContainer", Value = null, Encrypt = true },
                new AppSetting { Name = "AutoCreateDomainUsers", Value = "False" },
                new AppSetting { Name = "AutoCreateReadOnlyUser", Value = "True" },
                new AppSetting { Name = "AutoCreateDomainUsersDefaultRepository", Value = System.Guid.Empty.ToString() },
                new AppSetting { Name = "LDAPSEnable", Value = "False" },

                new AppSetting { Name = "AuthenticationWithAzureAD" , Value = "False"}, 
                new AppSetting { Name = "AzureADAuthenticationTrustedGroup"},
                new AppSetting { Name = "AzureADAutoCreateDomainUsers" , Value = "False"},
                new AppSetting { Name = "AzureADAutoCreateReadOnlyUser" , Value = "False"},
                new AppSetting { Name = "AzureADAutoCreateDomainUsersDefaultRepository"}, 
                new AppSetting { Name = "AzureADClientID"}, 
                new AppSetting { Name = "AzureADRedirectUri"},
                new AppSetting { Name = "AzureADResourceId" }, 
                new AppSetting { Name = "AzureADClientIDWeb" }, 
                new AppSetting { Name = "AzureADClientIDSync" }, 
                new AppSetting { Name = "AzureADRedirectUriSync" }, 
                new AppSetting { Name = "AzureADSecretKey", Encrypt = true, Value = string.Empty}, 
                new AppSetting { Name = "AzureADTenantID" }, 

                new AppSetting { Name = "AuthenticationWithDomain" , Value = "False"},
                new AppSetting { Name = "AuthenticationWithLocalMachine", Value = "False"},
                new AppSetting { Name = "AuthenticationWithMembership" , Value = "True"},
                new AppSetting { Name = "AuthenticationWithDatabase", Value = "False"},
                new AppSetting { Name = "AuthenticationMethodLegacy" , Value = "False"},
                new AppSetting { Name = "AuthenticationTrustedDomains" , Value = string.Empty, Encrypt = true},
                new AppSetting { Name = "ForceHttps" , Value = (!disableHttps).ToString()},
                new AppSetting { Name = "TwoFactorUsage" , Value = "None"},
                new AppSetting { Name = "AuthAnvilHost" },
                new AppSetting { Name = "AuthAnvilSiteId", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "SendEmailResetTwoFactorTo", Value = "Administrators"},
                new AppSetting { Name = "SpecificEmailTwoFactor", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "DuoIntegrationKey", Encrypt = true},
                new AppSetting { Name = "DuoSecretKey", Encrypt = true},
                new AppSetting { Name = "DuoApiHostname", Encrypt = true},
                new AppSetting { Name = "TwilioAccountSID", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "LoginEmailEnabled" , Value = "False" },
                new AppSetting { Name = "TwilioAuthToken", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "TwilioPhone", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AzureMFALicenseKey", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AzureMFAGroupKey", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AzureMFACertPassword", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AzureMFACertFilePath", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AzureMFAIpAddress", Encrypt = true, Value = "255.255.255.255"},
                new AppSetting { Name = "AzureMFAHostName", Encrypt = true, Value = "BRAROVAN"},
                new AppSetting { Name = "TwoFactorTypeSelected", Encrypt = false, Value = string.Empty}, 
                new AppSetting { Name = "UsernameFormatType", Encrypt = false, Value = "UPN"}, 
                new AppSetting { Name = "TwoFactorDefaultAuthentication", Encrypt = false, Value = "None"}, 
                new AppSetting { Name = "ForcePublicIPValidation", Encrypt = false, Value = "False"}, 
                new AppSetting { Name = "IsSendInPlainText", Encrypt = false, Value = "False"}, 
                new AppSetting { Name = "AllowedSingleIPs", Encrypt = true, Value = string.Empty}, 
                new AppSetting { Name = "EnableNVMode", Encrypt = false, Value = "False"}, 
                new AppSetting { Name = "UserLicenceTypeMode", Encrypt = false, Value = "Default"},
                new AppSetting { Name = "AllowedMaskedIPs", Encrypt = true, Value = string.Empty}, 
                new AppSetting { Name = "DeniedSingleIPs", Encrypt = true, Value = string.Empty}, 
                new AppSetting { Name = "DeniedMaskedIPs", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "EnabledAutoLock", Encrypt = false, Value = "False"}, 
                new AppSetting { Name = "IsSqlAzure", Encrypt = false, Value = "False"},
                new AppSetting { Name = "AutoLockAttemptCount",  Value = "0"},
                new AppSetting { Name = "LDAPSPort",  Value = "0", Encrypt = true},
                new AppSetting { Name = "GeoIPMode" ,  Value = "0", Encrypt = true},
                new AppSetting { Name = "GeoIPUserID", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "GeoIPLicenseKey", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "GeoIPCountries", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "EmailEnabled", Value = "False"},
                new AppSetting { Name = "EmailAdministrator", Encrypt = true, Value = string.Empty}, 
                new AppSetting { Name = DL_COMMON_ENCRYPT_CONFIGURATION, Value = (!disableEncryptConfig).ToString()},
                new AppSetting { Name = "SlackIntegrationEnabled", Encrypt = false, Value = "False"}, 
                new AppSetting { Name = "SlackBotToken", Encrypt = true},
                new AppSetting { Name = "SlackChannelName", Encrypt = false, Value = string.Empty},
                new AppSetting { Name = DL_COMMON_SYSLOG_SERVER_ENABLED, Value = "False"},
                new AppSetting { Name = DL_COMMON_LOG_DEBUG ,  Value = false.ToString(), Encrypt = true},
                new AppSetting { Name = DL_COMMON_LOG_LANGUAGE ,  Value = "en-US"},
                new AppSetting { Name = DL_COMMON_SCHEDULER_LOG_PATH ,  Value = string.Empty},
                new AppSetting { Name = DL_COMMON_SYSLOG_SERVER_SERVER_NAME,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_COMMON_SYSLOG_SERVER_PORT,  Value = "0", Encrypt = true},
                new AppSetting { Name = DL_COMMON_SYSLOG_SERVER_PROTOCOL,  Value = "0", Encrypt = true},
                new AppSetting { Name = DL_COMMON_WINDOWS_EVENT_LOG_ENABLED, Value = "False"},
                
                new AppSetting { Name = "ProxyEnabled" , Value = "False" },
                new AppSetting { Name = DL_COMMON_ALLOW_BROWSER_EXTENSION , Value = "True" },

                new AppSetting { Name = "ApiHelpPageEnabled", Value = "False"},
                
                new AppSetting { Name = DL_RADIUS_RADIUS_FAILEDOVER_SERVER_ENABLED, Value = "False"},
                new AppSetting { Name = DL_RADIUS_RADIUS_FAILEDOVER_SERVER_PORT,  Value = "0", Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_CLIENT_PORT,  Value = "0", Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_SERVER_PORT,  Value = "0", Encrypt = true},                
                new AppSetting { Name = DL_RADIUS_RADIUS_SHARED_SECRET,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_FAILEDOVER_SERVER_SHARED_SECRET,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_NAS_IDENTIFIER_ENABLED, Value = "False"},
                new AppSetting { Name = DL_RADIUS_RADIUS_NAS_IDENTIFIER,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_SERVER_IP,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_FAILEDOVER_SERVER_IP,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_RADIUS_STRIP_USERNAME_DOMAIN,  Value = "False" },
                new AppSetting { Name = DL_RADIUS_VASCO_SOAP_TOKEN_MANUFACTURER,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_VASCO_SOAP_PASSWORD_FORMAT,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = DL_RADIUS_VASCO_SOAP_URL,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = "EnabledWindowsAuthentication", Encrypt = false, Value = "False"},
                new AppSetting { Name = DL_COMMON_EVENT_SUBSCRIPTION_ENABLED,  Value = "False"},
                new AppSetting { Name = DL_COMMON_EVENT_SUBSCRIPTION_TIMEZONE_ID},
                new AppSetting { Name = DL_COMMON_BACKUP_JOB_TIMER,  Value = "0"},
                new AppSetting { Name = DL_COMMON_EVENT_SUBSCRIPTION_ENABLED_ON_DATETIME,  Value = string.Empty, Encrypt = true},
                new AppSetting { Name = "Serial" , Value = solrotiaServerSerialKey, Encrypt = true},
                new AppSetting { Name = DL_COMMON_CAL_SERIAL, Encrypt = true},
                new AppSetting { Name = DL_COMMON_LAUNCHER_CAL_SERIAL, Encrypt = true},
                new AppSetting { Name = DL_COMMON_SERVER_DESCRIPTION,  Value = string.Empty },
                new AppSetting { Name = DL_COMMON_SERVER_NAME , Value = solrotiaServerName}, 
                new AppSetting { Name = DL_COMMON_SESSION_CACHING_TYPE, Value = SessionCachingType.SingleSession.ToString() },
                new AppSetting { Name = DL_COMMON_ADMINISTRATION_USERNAME }, 
                new AppSetting { Name = DL_COMMON_ADMINISTRATION_PASSWORD, Encrypt = true }, 
                new AppSetting { Name = DL_COMMON_VALID_TOKEN_TIME, Value = "1440" }, 
                new AppSetting { Name = DL_COMMON_AVAILABLE_ALTERNATE_TWO_FACTOR, Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AlternateEmailSecret", Encrypt = true, Value = string.Empty},
                new AppSetting { Name = "AlternateBackupCodesCount", Value = "0"},
                new AppSetting { Name = DL_COMMON_BACKUP_ENABLED, Value = "False"},
                new AppSetting { Name = DL_COMMON_SIGNALR_ENABLED, Value = "False" },
                new AppSetting { Name = DL_COMMON_PAM_ENABLED, Encrypt = false, Value = "False" },
                new AppSetting { Name = DL_COMMON_VALIDATE_MODE_TYPE, Value = ValidationModeType.Both.ToString() },
                new AppSetting { Name = DL_COMMON_ENCRYPT_DATA, Value = "True"},
            };
        }

        /// <summary>
        /// Only a missing, null or empty value yields defaultValue. Any other non-empty text that
        /// is not "true" in some casing, such as "1" or "yes", gives false rather than the default.
        /// </summary>
        public bool GetAppSettingsBool(string settingName, bool defaultValue = false)
        {
            // Goes through GetSettingString, so an unknown name arrives as string.Empty and takes
            // the default branch.
            string result = GetSettingString(settingName);

            if (string.IsNullOrEmpty(result))
                return defaultValue;
            // ToUpperInvariant keeps the comparison free of culture casing rules, so "true",
            // "True" and "TRUE" all match.
            return StringUtils.NullToEmpty(result).ToUpperInvariant() == "TRUE";
        }

        /// <summary>
        /// Parses the stored text as a member name or numeric value of T. Enum.Parse without an
        /// ignoreCase flag is case-sensitive: a stored "Both" gives ValidationModeType.Both, while
        /// "both" falls back to defaultValue unless a member is spelled that way.
        /// </summary>
        public T GetAppSettingsEnum<T>(string settingName, T defaultValue) where T : struct, IConvertible
        {
            string result = GetSettingString(settingName);

            if (string.IsNullOrEmpty(result))
                return defaultValue;

            try
            {
                // A numeric string parses even when no member has that value, so "7" becomes (T)7
                // rather than defaultValue.
                return (T) Enum.Parse(typeof(T), result);
            }
            catch
            {
                // Catching everything covers an unknown name and also a T that satisfies the
                // struct/IConvertible constraint but is not an enum, such as int.
                return defaultValue;
            }
        }

        /// <summary>
        /// int.Parse here uses the current culture and allows surrounding whitespace. A stored
        /// "1440" gives 1440, and an empty or missing value gives defaultValue.
        /// </summary>
        public int GetAppSettingsInt(string settingName, int defaultValue = 0)
        {
            string result = GetSettingString(settingName);

            if (string.IsNullOrEmpty(result))
                return defaultValue;
            try
            {
                // Only integer text is accepted: a decimal such as "1.5" throws instead of
                // truncating.
                return int.Parse(result);
            }
            catch
            {
                // FormatException and OverflowException both end here, for example "12a" or
                // "3000000000", and return defaultValue.
                return defaultValue;
            }
        }

        /// <summary>
        /// Every getter reads through here. A missing name gives string.Empty, not null, so callers
        /// cannot tell it from a stored empty value. A row cached with a null value comes back as
        /// null.
        /// </summary>
        public string GetSettingString(string settingName)
        {
            // The check avoids the KeyNotFoundException the indexer would throw for an unknown
            // name.
            if (!appSettings.ContainsKey(settingName))
                return string.Empty;
            return appSettings[settingName];
        }

        private AppSetting[] GetAppSettingsDataTable()
        {
            // Built from the stored connection string at load time, so the database is read once
            // per instance.
            var adapter = DatabaseAdapterFactory.GetDatabaseAdapter(connectionString);
            // Subscribing before the read is what lets errors raised during the read reach
            // OnLogError and then LogError.
            adapter.LogError += OnLogError;
            return adapter.GetAppSettingsDataTable();
        }

        /// <summary>
        /// Runs once, from the constructor. A null or empty result, or a null encryptionConfig,
        /// leaves the cache empty instead of throwing.
        /// </summary>
        private void LoadAppSettings()
        {
            var appSettingsData = GetAppSettingsDataTable();

            if (ArrayUtils.IsNullOrEmpty(appSettingsData) || encryptionConfig == null)
                return;

            // Dictionary.Add throws ArgumentException on a repeated name and ArgumentNullException
            // on a null name. Either case in the database rows aborts construction.
            foreach (var appSetting in appSettingsData)
            {
                // The Encrypt flag comes from each stored row. Encrypted rows are cached in
                // decrypted form, so getters never see ciphertext for rows flagged this way.
                if (appSetting.Encrypt)
                    appSettings.Add(appSetting.Name, AdvancedEncryptionManager.AdvancedDecrypt(appSetting.Value, encryptionConfig.TokenStorageKey));
                else
                    appSettings.Add(appSetting.Name, appSetting.Value);
            }
        }

        /// <summary>
        /// Bridges the adapter's event to this class's LogError. The null-conditional call drops a
        /// message silently when nothing is subscribed.
        /// </summary>
        private void OnLogError(string message)
        {
            LogError?.Invoke(message);
        }
        #endregion
    }
}
