/*
 * Keeps an in-memory list of named string settings and falls back to a built-in table of defaults
 * for any name the list lacks. Every read and write goes through GetAppSetting. It searches the
 * live list first; on a miss it adds Clone() of the matching default to the list, so even reading
 * a known key grows the list. The typed getters parse the stored string and return a
 * caller-supplied default when parsing fails. The setters turn values into strings and mark an
 * entry dirty when its text changes, and DirtyAppSettings reports those entries.
 * InitializeAppSettingsValues or SetAppSettings replaces the whole list; before either is called,
 * the list is empty.
 */
using Daldevel.RemoteDesktopManager;
using SOLROTIA.Console.Common.Business.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Server.Business;

namespace SOLROTIA.Console.Common.Business
{
    public class AppSettingsManager
    {
        #region Constants
        /// <summary>
        /// Public so other code can compare against it. It is also the default Value of the
        /// DecryptionTest entry near the end of the table, which is flagged Encrypt = true.
        /// </summary>
        public const string DECRYPTION_TEST_EXPECTED_VALUE = "Encrypted string";

        /// <summary>
        /// Default text of the CleanupConfiguration entry, stored as a plain string. Nothing in
        /// this class parses it, so a malformed edit only surfaces where the value is read. Because
        /// this is a verbatim @ literal, each doubled quote becomes one JSON quote and the line
        /// breaks are kept in the stored value.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Builds the fixed default table and starts with an empty live list, so ContainSettings is
        /// false until settings are loaded or a known key is first read or written.
        /// </summary>
        public AppSettingsManager()
        {
            // Every default is held as a string. Booleans are written as "True"/"False", and a few
            // are lowercase, such as "false" and "true". Enum defaults come from ToString() of an
            // enum member, so GetEnum can parse them back by name. Lookups match Name exactly and
            // case-sensitively with FirstOrDefault, so if two entries shared a name only the first
            // would be used. An entry that omits Encrypt gets whatever default the AppSetting type
            // gives that property.
            defaultAppSettings = new AppSetting[]
            {
            #region Authentication
                    new AppSetting
                    {
                        // A null Value makes GetString return null and GetBool/GetInt fall back to
                        // their defaults. Entries that use string.Empty instead give GetString an
                        // empty string, and GetBool/GetInt still fall back because "" does not
                        // parse.
                        Name = "AuthenticationDomainController",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationTrustedGroup",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationAzureSyncHours",
                        Value = "0"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationAzureSyncMinutes",
                        Value = "30"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationMultiDomain",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationDomainSyncEnabled",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationDomainSyncHours",
                        Value = "0"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationDomainSyncMinutes",
                        Value = "30"
                    },
                    #region AD
                    new AppSetting
                    {
                        Name = "AuthenticationDomain",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "ADContainer",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AutoCreateDomainUsers",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "AutoCreateReadOnlyUser",
                        Value = "True"
                    },
                    new AppSetting
                    {
                        Name = "AutoCreateDomainUsersDefaultRepository",
                        Value = Guid.Empty.ToString()
                    },
                    new AppSetting
                    {
                        Name = "LDAPSEnable",
                        Value = "False"
                    },
                    #endregion AD
                    #region AzureAD
                    new AppSetting
                    {
                        Name = "AuthenticationWithAzureAD",
                        Value = "False",
                    },
                    new AppSetting
                    {
                        Name = "AzureADAuthenticationTrustedGroup",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADAutoCreateDomainUsers",
                        Value = "False",
                    },
                    new AppSetting
                    {
                        Name = "AzureADAutoCreateReadOnlyUser",
                        Value = "False",
                    },
                    new AppSetting
                    {
                        Name = "AzureADAutoCreateDomainUsersDefaultRepository",
                        Value = null,
                    },
                    new AppSetting
                    {
                        Name = "AzureADClientID",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADRedirectUri",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADResourceId",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADClientIDWeb",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADClientIDSync",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADRedirectUriSync",
                        Value = null,
                        Encrypt = false
                    },
                    new AppSetting
                    {
                        Name = "AzureADSecretKey",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureADTenantID",
                        Value = null,
                        Encrypt = false
                    },
                    #endregion AzureAD
                    new AppSetting
                    {
                        Name = "AuthenticationWithDomain",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationWithMembership",
                        Value = "True"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationWithDatabase",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "AuthenticationTrustedDomains",
                        Value = string.Empty,
                        Encrypt = true
                    },
            #endregion
                    #region MFA
                    new AppSetting
                    {
                        Name = "ForceHttps",
                        Value = "false"
                    },
                    new AppSetting
                    {
                        Name = "TwoFactorUsage",
                        Value = TwoFactorUsage.None.ToString()
                    },
                    new AppSetting
                    {
                        Name = "AuthAnvilHost",
                        Value = null
                    },
                    new AppSetting
                    {
                        Name = "AuthAnvilSiteId",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "SendEmailResetTwoFactorTo",
                        Value = "Administrators"
                    },
                    new AppSetting
                    {
                        Name = "SpecificEmailTwoFactor",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "DuoIntegrationKey",
                        Value = null,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "DuoSecretKey",
                        Value = null,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "DuoApiHostname",
                        Value = null,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "TwilioAccountSID",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "LoginEmailEnabled",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "TwilioAuthToken",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "TwilioPhone",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureMFALicenseKey",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureMFAGroupKey",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureMFACertPassword",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureMFACertFilePath",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureMFAIpAddress",
                        Value = "255.255.255.255",
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "AzureMFAHostName",
                        Value = "BRAROVAN",
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "TwoFactorTypeSelected",
                        Value = string.Empty,
                    },
                    new AppSetting
                    {
                        Name = "UsernameFormatType",
                        Value = UsernameFormatType.UPN.ToString(),
                    },
                    new AppSetting
                    {
                        Name = "TwoFactorDefaultAuthentication",
                        Value = TwoFactorUsage.None.ToString(),
                    },
                    new AppSetting
                    {
                        Name = "IsSendInPlainText",
                        Value = "False",
                    },
                    #endregion MFA
                    #region Blacklist
                    new AppSetting
                    {
                        Name = "AllowedSingleIPs",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "EnableNVMode",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "UserLicenceTypeMode",
                        Value = "Default"
                    },
                    new AppSetting
                    {
                        Name = "AllowedMaskedIPs",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "DeniedSingleIPs",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "DeniedMaskedIPs",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    #endregion Blacklist
                    #region AutoLock
                    new AppSetting
                    {
                        Name = "EnabledAutoLock",
                        Value = "False"
                    },
                    #endregion AutoLock
                    #region Backup
                    new AppSetting
                    {
                        Name = "IsSqlAzure",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "SqlServerToBrarovanMigrationStatus",
                        Value = SqlServerToBrarovanMigrationStatus.None.ToString()
                    },                    
                    #endregion Backup
                    #region BruteForce
                    new AppSetting
                    {
                        Name = "AutoLockAttemptCount",
                        Value = "0",
                    },
                    #endregion
                    #region LDAP
                    new AppSetting
                    {
                        Name = "LDAPSPort",
                        Value = "0" ,
                        Encrypt = true
                    },
                    #endregion
                    #region Geolocation
                    new AppSetting
                    {
                        Name = "GeoIPMode",
                        Value = "0" ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "GeoIPUserID" ,
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "GeoIPLicenseKey" ,
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "GeoIPCountries" ,
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    #endregion
                    #region Mail
                    new AppSetting
                    {
                        Name = "EmailEnabled",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "EmailAdministrator",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    #endregion Mail
                    #region Misc
                    new AppSetting
                    {
                        Name = "EncryptConfiguration",
                        Value = "true" ,
                    },
                    #endregion
                    #region Messaging
                    new AppSetting {
                        Name = "SlackIntegrationEnabled",
                        Value = "False"
                    },
                    new AppSetting {
                        Name = "SlackBotToken",
                        Value = null,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "SlackChannelName",
                        Value = string.Empty
                    },
                    #endregion
                    #region Misc
                    new AppSetting
                    {
                        Name = "SyslogServerEnabled",
                        Value = "False",
                    },
                    new AppSetting
                    {
                        Name = "LogDebug",
                        Value = "False",
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "LogLanguage",
                        Value = "en-US",
                    },
                    new AppSetting
                    {
                        Name = "SchedulerLogPath",
                        Value = string.Empty,
                    },
                    new AppSetting
                    {
                        Name = "SyslogServerHostName",
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "SyslogServerPort",
                        Value = "0" ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "SyslogServerProtocol" ,
                        Value = "0" ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "SyslogServerFramingMode" ,
                        Value = SyslogFramingMode.None.ToString()
                    },
                    new AppSetting
                    {
                        Name = "WindowsEventLog",
                        Value = "False",
                    },
                    new AppSetting
                    {
                        Name = "ProxyEnabled",
                        Value = "False",
                    },
                    new AppSetting
                    {
                        Name = "AllowBrowserExtension",
                        Value = "True",
                    },
                    new AppSetting
                    {
                        Name = "ApiHelpPageEnabled",
                        Value = "False",
                    },
                    #endregion
                    #region Radius
                    new AppSetting
                    {
                        Name = "RadiusRadiusFailedOverServerEnabled" ,
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "RadiusFailedOverServerPort" ,
                        Value = "0" ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusClientPort" ,
                        Value = "0" ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusServerPort",
                        Value = "0" ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusSharedSecret",
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusFailedOverSharedSecret",
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusNasIdentifierEnabled",
                        Value = "False"
                    },
                    new AppSetting
                    {
                        Name = "RadiusNasIdentifier",
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusServerIp",
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusFailedOverServerIp",
                        Value = string.Empty ,
                        Encrypt = true
                    },
                    new AppSetting
                    {
                        Name = "RadiusStripUserNameDomain",
                        Value = "False"
                    },
                    #endregion
                    #region Vasco
                    new AppSetting {
                        Name = "VascoSoapComponentType",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "VascoSoapPasswordFormat",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "VascoSoapUrl",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    #endregion Vasco
                    #region Windows
                    new AppSetting {
                        Name = "EnabledWindowsAuthentication",
                        Value = "False"
                    },
                    #endregion
                    #region Event Subscription
                    new AppSetting {
                        Name = "EventSubscriptionEnabled",
                        Value = "False"
                    },
                    new AppSetting {
                        Name = "EventSubscriptionTimeZoneId",
                        Value = null
                    },
                    new AppSetting {
                         Name = "BackupJobTimer",
                         Value = "0"
                    },
                    new AppSetting {
                        Name = "EventSubscriptionEnabledOnDateTime",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    #endregion
                    new AppSetting {
                        Name = "ServerDescription",
                        Value = string.Empty
                    },
                    new AppSetting {
                        Name = "ServerName",
                        Value = string.Empty
                    },
                    new AppSetting {
                        Name = "SessionCachingType",
                        Value = SessionCachingType.HttpSession.ToString()
                    },
                    new AppSetting {
                        Name = "AdministrationUsername",
                        Value = null
                    },
                    new AppSetting {
                        Name = "AdministrationPassword",
                        Value = null,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "AvailableAlternateTwoFactor",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "AlternateEmailSecret",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "AlternateBackupCodesCount",
                        Value = "0",
                    },
                    new AppSetting {
                        Name = "BackupEnabled",
                        Value = "False"
                    },
                    new AppSetting {
                        Name = "SignalREnabled",
                        Value = "False"
                    },
                    new AppSetting {
                        Name = "ValidateModeType",
                        Value = ValidationModeType.Default.ToString()
                    },
                    new AppSetting {
                        Name = "EncryptData",
                        Value = "False"
                    },
                    new AppSetting {
                        Name = "ReleaseType",
                        Value = ReleaseType.Current.ToString()
                    },
                    new AppSetting {
                        Name = "ShowNewVersionIndicator",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "EnableInternetAccess",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "EnablePwned",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "EnableGravatar",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "BlockTorExitNodes",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "EnablePushNotification",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "EnableCheckUpdates",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "EnableTelemetry",
                        Value = "True"
                    },
                    new AppSetting {
                        Name = "AccessUri",
                        Value = string.Empty
                    },
                    new AppSetting {
                        Name = "AdditionalAccessUris",
                        Value = string.Empty
                    },
                    new AppSetting {
                        Name = "GatewayPrivateKey",
                        Value = string.Empty,
                        Encrypt = true
                    },
                    new AppSetting {
                        Name = "GatewayPublicKey",
                        Value = string.Empty
                    },
                    new AppSetting
                    {
                        Name = "CleanupConfiguration",
                        Value = CleanupConfigJson
                    },
                    new AppSetting
                    {
                        Name = "WebAppID",
                        Value = string.Empty
                    },
                    new AppSetting
                    {
                        Name = "DecryptionTest",
                        Value = DECRYPTION_TEST_EXPECTED_VALUE ,
                        Encrypt = true
                    }
            };

            // The live list is what the getters search first. It starts empty and is filled either
            // wholesale by SetAppSettings or one entry at a time by GetAppSetting's fallback.
            AppSettingsList = new List<AppSetting>();
        }

        /// <summary>
        /// Returns the live list itself typed as IEnumerable, so callers see any later additions,
        /// clears or value changes.
        /// </summary>
        public IEnumerable<AppSetting> AppSettings => AppSettingsList;

        /// <summary>
        /// Can become true without any explicit load, because GetAppSetting adds a cloned default
        /// the first time a known key is read or set.
        /// </summary>
        public bool ContainSettings => AppSettingsList.Count > 0;

        /// <summary>
        /// FindAll builds a new list at the moment of the call. Entries marked dirty afterwards do
        /// not appear in a result already taken, but the entry objects are the same ones held in
        /// the live list.
        /// </summary>
        public IEnumerable<AppSetting> DirtyAppSettings => AppSettingsList.FindAll(p => p.IsDirty);

        /// <summary>
        /// Private so that entries are only added through SetAppSettings or GetAppSetting's
        /// fallback.
        /// </summary>
        private List<AppSetting> AppSettingsList { get; set; }

        #region Getters
        /// <summary>
        /// bool.TryParse ignores case, so "True", "true" and "false" all parse. Null, empty or
        /// other text returns defaultValue. Example: ForceHttps defaults to "false", so it yields
        /// false; an unknown key gives GetString null and the call returns defaultValue.
        /// </summary>
        public bool GetBool(string key, bool defaultValue = false)
        {
            return !bool.TryParse(GetString(key), out bool value) ? defaultValue : value;
        }

        /// <summary>
        /// Same parsing as the overload below, but any exception returns defaultValue instead. That
        /// covers an unknown key, a null or empty value, a name not defined in T, and a T that is
        /// not an enum.
        /// </summary>
        public T GetEnum<T>(string key, T defaultValue) where T : struct
        {
            try
            {
                return this.GetEnum<T>(key);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// No fallback here. For an unknown key GetAppSetting returns null and reading .Value
        /// throws. A null value or a name T does not define makes Enum.Parse throw. Enum.Parse
        /// matches names case-sensitively and also accepts numeric text, so "1" yields the member
        /// whose value is 1.
        /// </summary>
        public T GetEnum<T>(string key) where T : struct
        {
            return (T)Enum.Parse(typeof(T), GetAppSetting(key).Value);
        }

        /// <summary>
        /// int.TryParse returns defaultValue for null, empty, non-numeric or out-of-range text.
        /// Example: "30" for AuthenticationAzureSyncMinutes yields 30; "2147483648" overflows and
        /// yields defaultValue.
        /// </summary>
        public int GetInt(string key, int defaultValue = 0)
        {
            return !int.TryParse(GetString(key), out int value) ? defaultValue : value;
        }

        /// <summary>
        /// Returns null both for a key found neither in the list nor in the defaults and for an
        /// entry whose Value is null. Callers cannot tell these two cases apart from the result.
        /// </summary>
        public string GetString(string key)
        {
            return GetAppSetting(key)?.Value;
        }
        #endregion

        /// <summary>
        /// Resets the live list to the default table and then applies the two values that depend on
        /// whether this is a SQL migration. Returns this so a call can be chained onto
        /// construction.
        /// </summary>
        public AppSettingsManager InitializeAppSettingsValues(bool isSqlMigration = false)
        {
            // AddRange puts the default objects themselves into the list, not clones. Setters
            // called after this change the entries of defaultAppSettings as well, so later Clone()
            // fallbacks copy the changed values.
            SetAppSettings(defaultAppSettings);
            // The default text is already SqlServerToBrarovanMigrationStatus.None.ToString(). With
            // isSqlMigration false the text does not change, so this call does not set IsDirty.
            // With true, the value becomes "Migration" and the entry is flagged dirty.
            SetAppSetting<SqlServerToBrarovanMigrationStatus>("SqlServerToBrarovanMigrationStatus", isSqlMigration ? SqlServerToBrarovanMigrationStatus.Migration : SqlServerToBrarovanMigrationStatus.None);

            // For a migration, EncryptData keeps its table default "False".
            if (!isSqlMigration)
            {
                // Turns "False" into "True", so EncryptData is flagged dirty and appears in
                // DirtyAppSettings.
                SetAppSetting("EncryptData", true);
            }
            
            return this;
        }

        #region Setters 
        /// <summary>
        /// Chooses the string form by T at compile time, not by the runtime value. Enums report
        /// their underlying integer TypeCode, so they take the string branch and are stored by
        /// member name. Nullable bool reports Object and also takes the string branch. An unknown
        /// key ends as a silent no-op in SetValue.
        /// </summary>
        public void SetAppSetting<T>(string key, T value)
        {
            // Only a T of exactly bool takes this branch.
            if (Type.GetTypeCode(typeof(T)) == TypeCode.Boolean)
            {
                // Round-trips through the text "True"/"False" so that SetBool writes the same
                // casing as bool.ToString.
                SetBool(key, bool.Parse(value.ToString()));
            }
            else
            {
                // A null value is stored as string.Empty rather than null. After that, GetString
                // returns "" and not null.
                SetString(key, value == null ? string.Empty : value.ToString());
            }
        }

        /// <summary>
        /// Replaces the whole list. Null input leaves it empty rather than throwing.
        /// </summary>
        public void SetAppSettings(IEnumerable<AppSetting> appSettings)
        {
            // Cleared before the null check, so SetAppSettings(null) discards every loaded entry.
            // ContainSettings is then false until a key is touched again.
            AppSettingsList.Clear();

            if (appSettings == null)
            {
                return;
            }

            // Adds the given objects as they are, without de-duplicating. With repeated names,
            // GetAppSetting's Find returns the first one.
            AppSettingsList.AddRange(appSettings);
        }
        #endregion

        /// <summary>
        /// Central lookup used by every getter and setter. A key known only to the defaults is
        /// materialised into the live list on first touch, so later reads and writes hit the same
        /// object. Example: with an empty list, GetInt("BackupJobTimer") clones the "0" default,
        /// adds it, and returns 0; a following SetAppSetting("BackupJobTimer", 5) changes that
        /// added entry.
        /// </summary>
        private AppSetting GetAppSetting(string key)
        {
            // List.Find returns the first entry whose Name matches exactly. Ordinal,
            // case-sensitive string equality means "logdebug" does not match "LogDebug".
            AppSetting target = AppSettingsList.Find(p => p.Name == key);

            if (target != null)
            {
                return target;
            }

            // Falls back to Clone() of the built-in default, so the entry added to the live list
            // is a separate object from the one in defaultAppSettings.
            target = defaultAppSettings.FirstOrDefault(p => p.Name == key)?.Clone();

            // Names absent from both sources return null and add nothing to the list. Callers
            // handle the null: GetString passes it on, SetValue ignores it, and GetEnum without a
            // default throws.
            if (target == null)
            {
                return null;
            }

            // The added entry keeps whatever IsDirty state Clone() produced. It only counts as
            // dirty once SetValue changes its text.
            AppSettingsList.Add(target);

            return target;
        }

        /// <summary>
        /// Writes the same capitalised text that bool.ToString produces, so GetBool and string
        /// comparisons agree on "True"/"False".
        /// </summary>
        private void SetBool(string key, bool value)
        {
            SetValue(GetAppSetting(key), value ? "True" : "False");
        }

        /// <summary>
        /// Passes null through unchanged. The null-to-empty conversion happens only in
        /// SetAppSetting.
        /// </summary>
        private void SetString(string key, String value)
        {
            SetValue(GetAppSetting(key), value);
        }

        /// <summary>
        /// Single place where a value changes, so that dirty tracking stays consistent for every
        /// setter.
        /// </summary>
        private void SetValue(AppSetting appSetting, String value)
        {
            // Unknown keys end here: the write is dropped without an error.
            if (appSetting == null)
            {
                return;
            }

            // Compares the texts ordinally, so writing the current value does not mark the entry
            // dirty. The |= means a flag once set is never cleared here. Example: "False" to
            // "True" sets IsDirty; changing back to "False" leaves it true.
            appSetting.IsDirty |= appSetting.Value != value;
            // Assigned even when equal, which has no effect beyond keeping the code simple. Casing
            // changes such as "false" to "False" count as a change and mark the entry dirty.
            appSetting.Value = value;
        }

        /// <summary>
        /// The array reference is fixed, but its AppSetting objects are shared with the live list
        /// after InitializeAppSettingsValues, so later value changes reach them too.
        /// </summary>
        private readonly AppSetting[] defaultAppSettings;
    }
}
