/*
 * Holds the server's named application settings as string values in memory, seeded from a built-in
 * table of defaults. Each default carries a value and an Encrypt flag, and the table includes a
 * JSON cleanup configuration and a decryption test entry. InitializeAppSettingsValues loads that
 * table and sets the migration-dependent entries, or SetAppSettings replaces the working list with
 * settings from elsewhere. Typed getters parse the stored strings and fall back to caller
 * defaults, and typed setters format values back to strings and flag changed entries as dirty.
 * Reading or writing a key absent from the working list first copies it in from the defaults, so
 * the list grows on demand.
 */
using Daldevel.Server.Business;
using Daldevel.RemoteDesktopManager;
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Server;

namespace SOLROTIA.Common.Bootstrap
{
    /// <summary>
    /// The working list is the only mutable state: every getter and setter resolves keys through
    /// GetAppSetting against it, and the default table is consulted only when a name is not found
    /// there.
    /// </summary>
    public class DatabaseAppSettingsManager
    {
        /// <summary>
        /// Public so that a caller can compare the value read back under the DecryptionTest key
        /// with this constant; the default entry below stores this exact string with Encrypt set.
        /// </summary>
        public const string DECRYPTION_TEST_EXPECTED_VALUE = "Encrypted string";

        // Cleanup configuration JSON default value
        private const string CleanupConfigJson = @"
{
    ""cleanupTaskActive"": true,
    ""cleanupTaskTime"": ""2020-04-01T04:00:00Z"",
    ""logTablesCleanupInfo"": [],
    ""defaultLogCleanupInfo"":
    {
        ""cleanupOlderThan"": 6,
        ""deleteWhenOlderThan"": 2147483647,
        ""archiveDateRange"": [],
        ""deleteDateRange"": [],
        ""tableName"": """"
    }

}";

        /// <summary>
        /// Built once per instance in the constructor. Values are strings or null: booleans are
        /// spelled "True"/"False" (with a few lowercase entries), numbers as digits, enums by
        /// member name. The Encrypt flag is set per entry.
        /// </summary>
        private readonly DatabaseAppSetting[] defaultAppSettings;

        public DatabaseAppSettingsManager()
        {
            // Some entries default to null and others to string.Empty. The setters never write
            // null back (SetAppSetting turns null into string.Empty), so once a null default is
            // set it cannot return to null through this class. The cleanup entry's
            // deleteWhenOlderThan is int.MaxValue.
            defaultAppSettings = new DatabaseAppSetting[]
            {
                //SOLROTIA Registry
                new DatabaseAppSetting { Name = "AuthenticationDomainController", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AuthenticationTrustedGroup", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AuthenticationAzureSyncHours", Value = "0" },
                new DatabaseAppSetting { Name = "AuthenticationAzureSyncMinutes", Value = "30" },
                new DatabaseAppSetting { Name = "AuthenticationMultiDomain", Value = "False" },
                new DatabaseAppSetting { Name = "AuthenticationDomainSyncEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "AuthenticationDomainSyncHours", Value = "0" },
                new DatabaseAppSetting { Name = "AuthenticationDomainSyncMinutes", Value = "30" },
                new DatabaseAppSetting { Name = "AuthenticationDomain", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "ADContainer", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AutoCreateDomainUsers", Value = "False" },
                new DatabaseAppSetting { Name = "AutoCreateReadOnlyUser", Value = "True" },
                new DatabaseAppSetting { Name = "AutoCreateDomainUsersDefaultRepository", Value = Guid.Empty.ToString() },
                new DatabaseAppSetting { Name = "LDAPSEnable", Value = "False" },
                new DatabaseAppSetting { Name = "AuthenticationWithAzureAD", Value = "False" },
                new DatabaseAppSetting { Name = "AzureADAuthenticationTrustedGroup", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADAutoCreateDomainUsers", Value = "False" },
                new DatabaseAppSetting { Name = "AzureADAutoCreateReadOnlyUser", Value = "False" },
                new DatabaseAppSetting { Name = "AzureADAutoCreateDomainUsersDefaultRepository", Value = null },
                new DatabaseAppSetting { Name = "AzureADClientID", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADRedirectUri", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADResourceId", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADClientIDWeb", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADClientIDSync", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADRedirectUriSync", Value = null, Encrypt = false },
                new DatabaseAppSetting { Name = "AzureADSecretKey", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AzureADTenantID", Value = null, Encrypt = false },

                //Two Factor Auth REGISTRY
                new DatabaseAppSetting { Name = "AuthenticationWithDomain", Value = "False" },
                new DatabaseAppSetting { Name = "AuthenticationWithMembership", Value = "True" },
                new DatabaseAppSetting { Name = "AuthenticationWithDatabase", Value = "False" },
                new DatabaseAppSetting { Name = "AuthenticationTrustedDomains", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "ForceHttps", Value = "false" },

                new DatabaseAppSetting { Name = "TwoFactorUsage", Value = "None" },

                new DatabaseAppSetting { Name = "AuthAnvilHost", Value = null },
                new DatabaseAppSetting { Name = "AuthAnvilSiteId", Value = string.Empty, Encrypt = true },

                new DatabaseAppSetting { Name = "SendEmailResetTwoFactorTo", Value = "Administrators" },
                new DatabaseAppSetting { Name = "SpecificEmailTwoFactor", Value = string.Empty, Encrypt = true },

                new DatabaseAppSetting { Name = "DuoIntegrationKey", Value = null, Encrypt = true },
                new DatabaseAppSetting { Name = "DuoSecretKey", Value = null, Encrypt = true },
                new DatabaseAppSetting { Name = "DuoApiHostname", Value = null, Encrypt = true },

                new DatabaseAppSetting { Name = "TwilioAccountSID", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "LoginEmailEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "TwilioAuthToken", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "TwilioPhone", Value = string.Empty, Encrypt = true },

                new DatabaseAppSetting { Name = "AzureMFALicenseKey", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AzureMFAGroupKey", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AzureMFACertPassword", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AzureMFACertFilePath", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AzureMFAIpAddress", Value = "255.255.255.255", Encrypt = true },
                new DatabaseAppSetting { Name = "AzureMFAHostName", Value = "BRAROVAN", Encrypt = true },
                new DatabaseAppSetting { Name = "TwoFactorTypeSelected", Value = string.Empty },

                new DatabaseAppSetting { Name = "UsernameFormatType", Value = "UPN" },
                new DatabaseAppSetting { Name = "TwoFactorDefaultAuthentication", Value = "None" },
                new DatabaseAppSetting { Name = "IsSendInPlainText", Value = "False" },

                new DatabaseAppSetting { Name = "AllowedSingleIPs", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "EnableNVMode", Value = "False" },
                new DatabaseAppSetting { Name = "UserLicenceTypeMode", Value = "Default" },
                new DatabaseAppSetting { Name = "AllowedMaskedIPs", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "DeniedSingleIPs", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "DeniedMaskedIPs", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "EnabledAutoLock", Value = "False" },
                new DatabaseAppSetting { Name = "IsSqlAzure", Value = "False" },
                new DatabaseAppSetting { Name = "SqlServerToBrarovanMigrationStatus", Value = SqlServerToBrarovanMigrationStatus.None.ToString() },
                new DatabaseAppSetting { Name = "AutoLockAttemptCount", Value = "0" },
                new DatabaseAppSetting { Name = "LDAPSPort", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "GeoIPMode", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "GeoIPUserID", Value= string.Empty , Encrypt = true },
                new DatabaseAppSetting { Name = "GeoIPLicenseKey", Value= string.Empty , Encrypt = true },
                new DatabaseAppSetting { Name = "GeoIPCountries", Value= string.Empty, Encrypt = true },

                //EMAILING
                new DatabaseAppSetting { Name = "EmailEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "EmailAdministrator", Value = string.Empty, Encrypt = true },

                // BRAROVAN settings
                new DatabaseAppSetting { Name = "EncryptConfiguration", Value = "true" },

                // System Integration
                new DatabaseAppSetting { Name = "SlackIntegrationEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "SlackBotToken", Value = null, Encrypt = true },
                new DatabaseAppSetting { Name = "SlackChannelName", Value = string.Empty },

                new DatabaseAppSetting { Name = "SyslogServerEnabled", Value = "False" },

                new DatabaseAppSetting { Name = "LogDebug", Value = "False", Encrypt = true },
                new DatabaseAppSetting { Name = "LogLanguage", Value = "en-US" },
                new DatabaseAppSetting { Name = "SchedulerLogPath", Value = string.Empty },

                new DatabaseAppSetting { Name = "FileLogRetentionDays", Value = "5" },
                new DatabaseAppSetting { Name = "FileLogMaxSizeMegabytes", Value = "1024" },

                new DatabaseAppSetting { Name = "SyslogServerHostName", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "SyslogServerPort", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "SyslogServerProtocol", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "SyslogServerFramingMode", Value = SyslogFramingMode.None.ToString() },
                new DatabaseAppSetting { Name = "WindowsEventLog", Value = "False" },

                new DatabaseAppSetting { Name = "ProxyEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "AllowBrowserExtension", Value = "True" },

                new DatabaseAppSetting { Name = "ApiHelpPageEnabled", Value = "False" },

                new DatabaseAppSetting { Name = "RadiusRadiusFailedOverServerEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "RadiusFailedOverServerPort", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusClientPort", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusServerPort", Value = "0", Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusSharedSecret", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusFailedOverSharedSecret", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusNasIdentifierEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "RadiusNasIdentifier", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusServerIp", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusFailedOverServerIp", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "RadiusStripUserNameDomain", Value = "False" },

                new DatabaseAppSetting { Name = "VascoSoapComponentType", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "VascoSoapPasswordFormat", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "VascoSoapUrl", Value = string.Empty, Encrypt = true },

                new DatabaseAppSetting { Name = "EnabledWindowsAuthentication", Value = "False" },

                new DatabaseAppSetting { Name = "EventSubscriptionEnabled", Value = "False" },
                new DatabaseAppSetting { Name = "EventSubscriptionTimeZoneId", Value = null },
                new DatabaseAppSetting { Name = "BackupJobTimer", Value = "0" },
                new DatabaseAppSetting { Name = "EventSubscriptionEnabledOnDateTime", Value= string.Empty, Encrypt = true },

                new DatabaseAppSetting { Name = "ServerDescription", Value = string.Empty },
                new DatabaseAppSetting { Name = "ServerName", Value = string.Empty },
                new DatabaseAppSetting { Name = "SessionCachingType", Value = SessionCachingType.Database.ToString()},

                new DatabaseAppSetting { Name = "AdministrationUsername", Value = null },
                new DatabaseAppSetting { Name = "AdministrationPassword", Value = null, Encrypt = true },

                new DatabaseAppSetting { Name = "AvailableAlternateTwoFactor", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AlternateEmailSecret", Value = string.Empty, Encrypt = true },
                new DatabaseAppSetting { Name = "AlternateBackupCodesCount", Value = "0" },

                new DatabaseAppSetting { Name = "BackupEnabled", Value = "False" },

                new DatabaseAppSetting { Name = "SignalREnabled", Value = "False" },

                new DatabaseAppSetting { Name = "ValidateModeType", Value = ValidationModeType.Audit.ToString() },
                new DatabaseAppSetting { Name = "EncryptData", Value = "False" },

                new DatabaseAppSetting { Name = "ReleaseType", Value = "Current" },
                new DatabaseAppSetting { Name = "ShowNewVersionIndicator", Value = "True" },
                new DatabaseAppSetting { Name = "EnableInternetAccess", Value = "True" },
                new DatabaseAppSetting { Name = "EnablePwned", Value = "True" },
                new DatabaseAppSetting { Name = "EnableGravatar", Value = "True" },
                new DatabaseAppSetting { Name = "BlockTorExitNodes", Value = "True" },
                new DatabaseAppSetting { Name = "EnablePushNotification", Value = "True" },
                new DatabaseAppSetting { Name = "EnableCheckUpdates", Value = "True" },
                new DatabaseAppSetting { Name = "EnableTelemetry", Value = "True" },

                new DatabaseAppSetting { Name = "AccessUri", Value = string.Empty },
                new DatabaseAppSetting { Name = "AdditionalAccessUris", Value = string.Empty },
                new DatabaseAppSetting { Name = "GatewayPrivateKey", Value = string.Empty, Encrypt = true},
                new DatabaseAppSetting { Name = "GatewayPublicKey", Value = string.Empty },
                new DatabaseAppSetting { Name = "CleanupConfiguration", Value = CleanupConfigJson },
                new DatabaseAppSetting { Name = "WebAppID", Value = string.Empty},

                new DatabaseAppSetting { Name = "DecryptionTest", Value = DECRYPTION_TEST_EXPECTED_VALUE, Encrypt = true }, // used to test decryption
            };

            // Starts empty, so ContainSettings is false until InitializeAppSettingsValues,
            // SetAppSettings or any get or set of a known key adds entries.
            AppSettingsList = new List<DatabaseAppSetting>();
        }

        /// <summary>
        /// Exposes the live list, so later lazy additions and value changes show through any
        /// reference a caller keeps.
        /// </summary>
        public IEnumerable<DatabaseAppSetting> AppSettings => AppSettingsList;

        /// <summary>
        /// Reading a known key also adds an entry, so this can turn true after a plain GetString
        /// call even if nothing was loaded.
        /// </summary>
        public bool ContainSettings => AppSettingsList.Count > 0;

        /// <summary>
        /// FindAll builds a new list on each call, giving a snapshot of entries whose IsDirty flag
        /// is set at that moment.
        /// </summary>
        public IEnumerable<DatabaseAppSetting> DirtyAppSettings => AppSettingsList.FindAll(p => p.IsDirty);

        /// <summary>
        /// Entries are matched by exact, case-sensitive Name; with duplicate names, lookups only
        /// ever see the first one.
        /// </summary>
        private List<DatabaseAppSetting> AppSettingsList { get; set; }

        /// <summary>
        /// GetString returns null for a key unknown to both the list and the defaults, and
        /// bool.TryParse fails on null, so that case yields defaultValue. Parsing ignores case, so
        /// the lowercase "false" default of ForceHttps reads as false; an empty value also yields
        /// defaultValue.
        /// </summary>
        public bool GetBool(string key, bool defaultValue = false)
        {
            if (!bool.TryParse(GetString(key), out var temp))
            {
                return defaultValue;
            }
            return temp;
        }

        /// <summary>
        /// Gets an enum value with a default value if it fails.
        /// </summary>
        public T GetEnum<T>(string key, T defaultValue)
            where T : struct
        {
            // Any exception is swallowed here: an unknown key (GetAppSetting returns null and
            // .Value throws), a null stored value, or a string that names no member all return
            // defaultValue.
            try
            {
                return GetEnum<T>(key);
            }
            catch (Exception)
            {
                // Return the default value as a fail safe.
                return defaultValue;
            }
        }

        /// <summary>
        /// Throws on an unknown key or an unparseable value; use the overload above when a fallback
        /// is wanted. Enum.Parse here matches member names case-sensitively and also accepts
        /// numeric strings, so "0" parses to the member with value 0.
        /// </summary>
        public T GetEnum<T>(string key)
            where T : struct
        {
            return (T)Enum.Parse(typeof(T), GetAppSetting(key).Value);
        }

        /// <summary>
        /// Example: "1024" for FileLogMaxSizeMegabytes returns 1024, while string.Empty, null or an
        /// unknown key returns defaultValue, as does a number outside the int range.
        /// </summary>
        public int GetInt(string key, int defaultValue = 0)
        {
            if (!int.TryParse(GetString(key), out var temp))
            {
                return defaultValue;
            }
            return temp;
        }

        /// <summary>
        /// Null means the key is in neither the working list nor the default table; a key found
        /// only in the defaults gets copied into the list as a side effect.
        /// </summary>
        public string GetString(string key)
        {
            return GetAppSetting(key)?.Value;
        }

        /// <summary>
        /// Returns this so a call can be chained right after construction.
        /// </summary>
        public DatabaseAppSettingsManager InitializeAppSettingsValues(bool isSqlMigration = false)
        {
            // Passes the default array itself, so the list holds the same objects as
            // defaultAppSettings. Values set afterwards therefore also change those default
            // entries, and any later fallback in GetAppSetting clones the changed values.
            SetAppSettings(defaultAppSettings);
            // The enum goes through SetAppSetting's string branch, storing "InProgress" or "None".
            // These are the names GetEnum parses back.
            SetAppSetting("SqlServerToBrarovanMigrationStatus", isSqlMigration ? SqlServerToBrarovanMigrationStatus.InProgress : SqlServerToBrarovanMigrationStatus.None);

            // When we convert sql server to brarovan server, the value will come from the existing SOLROTIA configuration. The state written here is
            // for a fresh installation.
            if (!isSqlMigration)
            {
                // A fresh install overrides the "False" default with "True" through SetBool.
                // Because the value changes, the entry is marked dirty.
                SetAppSetting("EncryptData", true);
            }

            return this;
        }

        /// <summary>
        /// The branch depends on the compile-time type T, not the runtime value. A bool is
        /// normalised to "True"/"False" via SetBool; any other T, including an enum or an int, is
        /// stored via ToString, so an enum is saved by member name.
        /// </summary>
        public void SetAppSetting<T>(string key, T value)
        {
            if (Type.GetTypeCode(typeof(T)) == TypeCode.Boolean)
            {
                SetBool(key, bool.Parse(value.ToString()));
            }
            else
            {
                // Null becomes string.Empty rather than null, so a later GetString returns "" for
                // this key.
                SetString(key, value == null ? string.Empty : value.ToString());
            }
        }

        /// <summary>
        /// Replaces, rather than merges, the working list. Keys missing from the new set are not
        /// lost: the next get or set for them pulls a clone of the default in.
        /// </summary>
        public void SetAppSettings(IEnumerable<DatabaseAppSetting> appSettings)
        {
            // Clearing before the null check means passing null empties the list instead of
            // leaving the old settings in place.
            AppSettingsList.Clear();

            if (appSettings == null)
            {
                return;
            }

            // Adds the caller's own objects, so the caller's collection and this manager then
            // share the same entries.
            AppSettingsList.AddRange(appSettings);
        }

        /// <summary>
        /// Returns the list entry for the key, or adds the cloned default and returns that. Because
        /// of this, getters can grow the list, and writes to a default-only key land in the list,
        /// where DirtyAppSettings can see them.
        /// </summary>
        private DatabaseAppSetting GetAppSetting(string key)
        {
            var appSetting = AppSettingsList.Find(p => p.Name == key);
            if (appSetting != null)
            {
                return appSetting;
            }

            // FirstOrDefault returns null for a name absent from the defaults, and the
            // null-conditional call then skips Clone, so unknown keys fall through to the null
            // return.
            appSetting = defaultAppSettings.FirstOrDefault(p => p.Name == key)?.Clone();
            if (appSetting == null)
            {
                // Nothing is added for an unknown key, so the list only ever gains names from the
                // default table.
                return null;
            }
            AppSettingsList.Add(appSetting);
            return appSetting;
        }

        private void SetBool(string key, bool value)
        {
            // Writes the same spelling bool.ToString produces, which GetBool parses back.
            SetValue(GetAppSetting(key), value ? "True" : "False");
        }

        private void SetString(string key, string value)
        {
            SetValue(GetAppSetting(key), value);
        }

        /// <summary>
        /// Shared by both setters; it is the only place an entry's Value or IsDirty flag changes.
        /// </summary>
        private void SetValue(DatabaseAppSetting appSetting, string value)
        {
            // A key unknown to both the list and the defaults is ignored without error, so a
            // misspelled key in a setter has no effect.
            if (appSetting == null)
            {
                return;
            }

            // The flag is only ever raised, never cleared. For example, setting "False" over
            // "False" leaves IsDirty unchanged, while setting "True" over "False" raises it, and
            // it stays raised even if "False" is written back later.
            appSetting.IsDirty |= appSetting.Value != value;
            appSetting.Value = value;
        }
    }
}
