/*
 * Holds the fixed names that the server uses as application-setting keys, plus a few absolute
 * HTTPS service addresses and a name prefix, all as compile-time string constants. Nothing here is
 * computed or stateful: callers pass these strings wherever a setting name or service address is
 * needed. Because they are `const`, each value is copied into every referencing assembly at build
 * time, so changing a value only takes effect in code that is rebuilt.
 */
namespace SOLROTIA.Common.Consts;

/// <summary>
/// Being static with only constants, this class cannot be instantiated and has no order of use.
/// Since every member is a `const string`, each one can also appear where C# demands a constant
/// expression, such as attribute arguments, `switch` case labels and default parameter values.
/// </summary>
public static class ServerConsts
{
    /// <summary>
    /// Each AppSetting constant pairs a C# identifier with the exact text of a setting key. In most
    /// entries the text equals the name minus its `AppSetting` prefix, but several below differ.
    /// Editing a string changes the key for every user of the constant, while renaming a constant
    /// changes only the C# side. The strings carry no type, so whether a key holds a flag, number
    /// or list is decided where it is read.
    /// </summary>
    public const string AppSettingAccessUri = "AccessUri";
    public const string AppSettingAdditionalAccessUris = "AdditionalAccessUris";
    public const string AppSettingAdministrationPassword = "AdministrationPassword";
    public const string AppSettingAdministrationUsername = "AdministrationUsername";
    public const string AppSettingAllowBrowserExtension = "AllowBrowserExtension";
    public const string AppSettingAllowedMaskedIPs = "AllowedMaskedIPs";
    public const string AppSettingAllowedSingleIPs = "AllowedSingleIPs";
    public const string AppSettingAlternateBackupCodesCount = "AlternateBackupCodesCount";
    public const string AppSettingAlternateEmailSecret = "AlternateEmailSecret";
    public const string AppSettingApiHelpPageEnabled = "ApiHelpPageEnabled";
    /// <summary>
    /// These two keys sit side by side as separate settings, one ending in `Host` and one in
    /// `SiteId`. Readers have to fetch each one on its own.
    /// </summary>
    public const string AppSettingAuthAnvilHost = "AuthAnvilHost";
    public const string AppSettingAuthAnvilSiteId = "AuthAnvilSiteId";
    /// <summary>
    /// Hours and minutes for this sync are kept under two separate keys, and the same split recurs
    /// for the domain sync further down. How the two values combine is left to the code that reads
    /// them.
    /// </summary>
    public const string AppSettingAuthenticationAzureSyncHours = "AuthenticationAzureSyncHours";
    public const string AppSettingAuthenticationAzureSyncMinutes = "AuthenticationAzureSyncMinutes";
    public const string AppSettingAuthenticationDomain = "AuthenticationDomain";
    public const string AppSettingAuthenticationDomainController = "AuthenticationDomainController";
    public const string AppSettingAuthenticationDomainSyncEnabled = "AuthenticationDomainSyncEnabled";
    public const string AppSettingAuthenticationDomainSyncHours = "AuthenticationDomainSyncHours";
    public const string AppSettingAuthenticationDomainSyncMinutes = "AuthenticationDomainSyncMinutes";
    public const string AppSettingAuthenticationMultiDomain = "AuthenticationMultiDomain";
    public const string AppSettingAuthenticationTrustedDomains = "AuthenticationTrustedDomains";
    public const string AppSettingAuthenticationTrustedGroup = "AuthenticationTrustedGroup";
    /// <summary>
    /// The four `AuthenticationWith…` keys are independent strings, one for each source, so a
    /// separate value is kept for each.
    /// </summary>
    public const string AppSettingAuthenticationWithAzureAD = "AuthenticationWithAzureAD";
    public const string AppSettingAuthenticationWithDatabase = "AuthenticationWithDatabase";
    public const string AppSettingAuthenticationWithDomain = "AuthenticationWithDomain";
    public const string AppSettingAuthenticationWithMembership = "AuthenticationWithMembership";
    public const string AppSettingAutoCreateDomainUsers = "AutoCreateDomainUsers";
    public const string AppSettingAutoCreateDomainUsersDefaultRepository = "AutoCreateDomainUsersDefaultRepository";
    public const string AppSettingAutoCreateReadOnlyUser = "AutoCreateReadOnlyUser";
    public const string AppSettingAutoLockAttemptCount = "AutoLockAttemptCount";
    public const string AppSettingAvailableAlternateTwoFactor = "AvailableAlternateTwoFactor";
    /// <summary>
    /// The `AzureAD`-prefixed keys copy the names of the domain auto-create and trusted-group keys
    /// listed above. Because their text differs, the two sets are stored and read apart and never
    /// share a value.
    /// </summary>
    public const string AppSettingAzureADAuthenticationTrustedGroup = "AzureADAuthenticationTrustedGroup";
    public const string AppSettingAzureADAutoCreateDomainUsers = "AzureADAutoCreateDomainUsers";
    public const string AppSettingAzureADAutoCreateDomainUsersDefaultRepository = "AzureADAutoCreateDomainUsersDefaultRepository";
    public const string AppSettingAzureADAutoCreateReadOnlyUser = "AzureADAutoCreateReadOnlyUser";
    /// <summary>
    /// Three client-ID keys are told apart only by their suffix: none, `Sync` and `Web`. Likewise
    /// the redirect URI has a plain key and a `Sync` key, so code that reads one of them gets none
    /// of the others.
    /// </summary>
    public const string AppSettingAzureADClientID = "AzureADClientID";
    public const string AppSettingAzureADClientIDSync = "AzureADClientIDSync";
    public const string AppSettingAzureADClientIDWeb = "AzureADClientIDWeb";
    public const string AppSettingAzureADRedirectUri = "AzureADRedirectUri";
    public const string AppSettingAzureADRedirectUriSync = "AzureADRedirectUriSync";
    public const string AppSettingAzureADResourceId = "AzureADResourceId";
    public const string AppSettingAzureADSecretKey = "AzureADSecretKey";
    public const string AppSettingAzureADTenantID = "AzureADTenantID";
    /// <summary>
    /// Six keys share the `AzureMFA` prefix, covering a certificate file path and password, group
    /// key, host name, IP address and license key.
    /// </summary>
    public const string AppSettingAzureMFACertFilePath = "AzureMFACertFilePath";
    public const string AppSettingAzureMFACertPassword = "AzureMFACertPassword";
    public const string AppSettingAzureMFAGroupKey = "AzureMFAGroupKey";
    public const string AppSettingAzureMFAHostName = "AzureMFAHostName";
    public const string AppSettingAzureMFAIpAddress = "AzureMFAIpAddress";
    public const string AppSettingAzureMFALicenseKey = "AzureMFALicenseKey";
    public const string AppSettingBackupEnabled = "BackupEnabled";
    public const string AppSettingBlockTorExitNodes = "BlockTorExitNodes";
    public const string AppSettingCleanupConfiguration = "CleanupConfiguration";
    public const string AppSettingCustomDateFormat = "CustomDateFormat";
    /// <summary>
    /// Here the key text is `CustomDateTimeFormat`, not `CustomTimeFormat`, so a search by key text
    /// has to use this spelling.
    /// </summary>
    public const string AppSettingCustomTimeFormat = "CustomDateTimeFormat";
    /// <summary>
    /// The key string omits the `Database` found in the constant name and reads just
    /// `BackupJobTimer`.
    /// </summary>
    public const string AppSettingDatabaseBackupJobTimer = "BackupJobTimer";
    /// <summary>
    /// The `Mode` suffix appears only in the identifier, while the key itself is `DateTimeFormat`.
    /// This is easy to confuse with the `CustomDateTimeFormat` key two entries up.
    /// </summary>
    public const string AppSettingDateTimeFormatMode = "DateTimeFormat";
    public const string AppSettingDecryptionTest = "DecryptionTest";
    public const string AppSettingDefaultPageSize = "DefaultPageSize";
    public const string AppSettingDeniedMaskedIPs = "DeniedMaskedIPs";
    public const string AppSettingDeniedSingleIPs = "DeniedSingleIPs";
    public const string AppSettingDaldevelGatewayEnabled = "DaldevelGatewayEnabled";
    public const string AppSettingDnsName = "DnsName";
    /// <summary>
    /// Three keys share the `Duo` prefix: an API hostname, an integration key and a secret key.
    /// </summary>
    public const string AppSettingDuoApiHostname = "DuoApiHostname";
    public const string AppSettingDuoIntegrationKey = "DuoIntegrationKey";
    public const string AppSettingDuoSecretKey = "DuoSecretKey";
    public const string AppSettingEmailAdministrator = "EmailAdministrator";
    public const string AppSettingEmailEnabled = "EmailEnabled";
    public const string AppSettingEnableCheckUpdates = "EnableCheckUpdates";
    public const string AppSettingEnabledAutoLock = "EnabledAutoLock";
    /// <summary>
    /// In this case the constant says `Enabled` while the key says `Enable`, giving `EnableNVMode`.
    /// </summary>
    public const string AppSettingEnabledNVMode = "EnableNVMode";
    public const string AppSettingEnabledWindowsAuthentication = "EnabledWindowsAuthentication";
    public const string AppSettingEnableGravatar = "EnableGravatar";
    public const string AppSettingEnableInternetAccess = "EnableInternetAccess";
    public const string AppSettingEnablePushNotification = "EnablePushNotification";
    public const string AppSettingEnablePwned = "EnablePwned";
    public const string AppSettingEncryptConfiguration = "EncryptConfiguration";
    public const string AppSettingEncryptData = "EncryptData";
    public const string AppSettingEventSubscriptionEnabled = "EventSubscriptionEnabled";
    public const string AppSettingEventSubscriptionEnabledOnDateTime = "EventSubscriptionEnabledOnDateTime";
    public const string AppSettingEventSubscriptionTimeZoneId = "EventSubscriptionTimeZoneId";
    public const string AppSettingFileLogMaxSizeMegabytes = "FileLogMaxSizeMegabytes";
    public const string AppSettingFileLogRetentionDays = "FileLogRetentionDays";
    public const string AppSettingForceHttps = "ForceHttps";
    public const string AppSettingForceTokenPublicIPValidation = "ForceTokenPublicIPValidation";
    public const string AppSettingGatewayPrivateKey = "GatewayPrivateKey";
    public const string AppSettingGatewayPublicKey = "GatewayPublicKey";
    public const string AppSettingGeoIPCountries = "GeoIPCountries";
    public const string AppSettingGeoIPLicenseKey = "GeoIPLicenseKey";
    public const string AppSettingGeoIPMode = "GeoIPMode";
    public const string AppSettingGeoIPUserID = "GeoIPUserID";
    public const string AppSettingHttpRequestCache = "HttpRequestCache";
    public const string AppSettingInactivityTime = "InactivityTime";
    public const string AppSettingIsSendInPlainText = "IsSendInPlainText";
    public const string AppSettingIsSqlAzure = "IsSqlAzure";
    public const string AppSettingLauncherConnectionMode = "LauncherConnectionMode";
    public const string AppSettingLDAPSEnable = "LDAPSEnable";
    public const string AppSettingLDAPSPort = "LDAPSPort";
    public const string AppSettingLogDebug = "LogDebug";
    public const string AppSettingLoginEmailEnabled = "LoginEmailEnabled";
    public const string AppSettingLogLanguage = "LogLanguage";
    public const string AppSettingLogoLink = "LogoLink";
    public const string AppSettingLogoMode = "LogoMode";
    public const string AppSettingLogTranslation = "LogTranslation";
    public const string AppSettingMultiDomainMigrationDone = "MultiDomainMigrationDone";
    /// <summary>
    /// The ten `Pam`-prefixed keys run from here through `PamIncludeManagersAsApprovers`. Their
    /// text equals the name minus `AppSetting`, with no variations.
    /// </summary>
    public const string AppSettingPamAllowCheckoutOwnerAsApprover = "PamAllowCheckoutOwnerAsApprover";
    public const string AppSettingPamDefaultAccessRight = "PamDefaultAccessRight";
    public const string AppSettingPamDefaultCheckoutApprovalMode = "PamDefaultCheckoutApprovalMode";
    public const string AppSettingPamDefaultCheckoutReasonMode = "PamDefaultCheckoutReasonMode";
    public const string AppSettingPamDefaultCheckoutTime = "PamDefaultCheckoutTime";
    public const string AppSettingPamDefaultCredentialBrokering = "PamDefaultCredentialBrokering";
    public const string AppSettingPamDefaultSensitiveInformation = "PamDefaultSensitiveInformation";
    public const string AppSettingPamHeartbeatScheduleXMinutes = "PamHeartbeatScheduleXMinutes";
    public const string AppSettingPamIncludeAdminsAsApprovers = "PamIncludeAdminsAsApprovers";
    public const string AppSettingPamIncludeManagersAsApprovers = "PamIncludeManagersAsApprovers";
    public const string AppSettingProfilerLogMaxLength = "ProfilerLogMaxLength";
    public const string AppSettingProxyEnabled = "ProxyEnabled";
    /// <summary>
    /// Radius keys come as a primary set and a parallel `FailedOver` set (server IP, port and
    /// shared secret), each under its own key. The flag that switches the failover set on is the
    /// `RadiusRadiusFailedOverServerEnabled` entry.
    /// </summary>
    public const string AppSettingRadiusClientPort = "RadiusClientPort";
    public const string AppSettingRadiusFailedOverServerIp = "RadiusFailedOverServerIp";
    public const string AppSettingRadiusFailedOverServerPort = "RadiusFailedOverServerPort";
    public const string AppSettingRadiusFailedOverSharedSecret = "RadiusFailedOverSharedSecret";
    public const string AppSettingRadiusNasIdentifier = "RadiusNasIdentifier";
    public const string AppSettingRadiusNasIdentifierEnabled = "RadiusNasIdentifierEnabled";
    /// <summary>
    /// Like the identifier, the key text repeats `Radius`. Any code or stored data that refers to
    /// this setting must use that exact doubled spelling.
    /// </summary>
    public const string AppSettingRadiusRadiusFailedOverServerEnabled = "RadiusRadiusFailedOverServerEnabled";
    public const string AppSettingRadiusServerIp = "RadiusServerIp";
    public const string AppSettingRadiusServerPort = "RadiusServerPort";
    public const string AppSettingRadiusSharedSecret = "RadiusSharedSecret";
    public const string AppSettingRadiusStripUserNameDomain = "RadiusStripUserNameDomain";
    public const string AppSettingReleaseType = "ReleaseType";
    /// <summary>
    /// This and the `Email…` and `EnableTelemetry` constants below use an `AppSettings` prefix with
    /// an `s`. The prefix affects only the C# identifier, and the key text still drops it, giving
    /// for example `ADContainer`.
    /// </summary>
    public const string AppSettingsADContainer = "ADContainer";
    public const string AppSettingSchedulerLogPath = "SchedulerLogPath";
    public const string AppSettingsEmailHost = "EmailHost";
    public const string AppSettingsEmailPassword = "EmailPassword";
    public const string AppSettingsEmailPort = "EmailPort";
    public const string AppSettingsEmailSendEmailAs = "EmailSendEmailAs";
    public const string AppSettingsEmailSSLEnabled = "EmailSSLEnabled";
    public const string AppSettingsEmailUserName = "EmailUserName";
    public const string AppSettingsEnableTelemetry = "EnableTelemetry";
    public const string AppSettingSendEmailResetTwoFactorTo = "SendEmailResetTwoFactorTo";
    public const string AppSettingServerDescription = "ServerDescription";
    public const string AppSettingServerLicense = "ServerLicense";
    public const string AppSettingServerLogoLargeId = "ServerLogoLargeId";
    public const string AppSettingServerLogoSmallId = "ServerLogoSmallId";
    public const string AppSettingServerName = "ServerName";
    public const string AppSettingSessionCachingType = "SessionCachingType";
    public const string AppSettingShowNewVersionIndicator = "ShowNewVersionIndicator";
    public const string AppSettingSignalREnabled = "SignalREnabled";
    public const string AppSettingSlackBotToken = "SlackBotToken";
    public const string AppSettingSlackChannelName = "SlackChannelName";
    public const string AppSettingSlackIntegrationEnabled = "SlackIntegrationEnabled";
    public const string AppSettingSpecificEmailTwoFactor = "SpecificEmailTwoFactor";
    /// <summary>
    /// One part of the key text is not an ordinary word. It appears here unchanged and has to be
    /// kept exactly as written.
    /// </summary>
    public const string AppSettingSqlServerToBrarovanMigrationStatus = "SqlServerToBrarovanMigrationStatus";
    /// <summary>
    /// The key text adds `Server` (`SyslogServerFramingMode`) even though the constant name leaves
    /// it out, and the protocol key two lines down does the same.
    /// </summary>
    public const string AppSettingSyslogFramingMode = "SyslogServerFramingMode";
    public const string AppSettingSyslogHeartbeatInterval = "SyslogHeartbeatInterval";
    public const string AppSettingSyslogProtocol = "SyslogServerProtocol";
    public const string AppSettingSyslogServerEnabled = "SyslogServerEnabled";
    public const string AppSettingSyslogServerHostName = "SyslogServerHostName";
    public const string AppSettingSyslogServerPort = "SyslogServerPort";
    public const string AppSettingTokenCleanupCycle = "TokenCleanupCycle";
    /// <summary>
    /// The words are reordered in the key, which reads `ValidTokenTime`, so a text search for
    /// `TokenValidTime` will miss it.
    /// </summary>
    public const string AppSettingTokenValidTime = "ValidTokenTime";
    /// <summary>
    /// Three keys share the `Twilio` prefix: an account SID, an auth token and a phone value.
    /// </summary>
    public const string AppSettingTwilioAccountSID = "TwilioAccountSID";
    public const string AppSettingTwilioAuthToken = "TwilioAuthToken";
    public const string AppSettingTwilioPhone = "TwilioPhone";
    public const string AppSettingTwoFactorDefaultAuthentication = "TwoFactorDefaultAuthentication";
    public const string AppSettingTwoFactorEmailInterval = "TwoFactorEmailInterval";
    public const string AppSettingTwoFactorTypeSelected = "TwoFactorTypeSelected";
    public const string AppSettingTwoFactorUsage = "TwoFactorUsage";
    public const string AppSettingUserLicenceTypeMode = "UserLicenceTypeMode";
    public const string AppSettingUsernameFormatType = "UsernameFormatType";
    public const string AppSettingUseXForwardedFor = "UseXForwardedFor";
    /// <summary>
    /// This key reads `ValidateModeType`, which does not match the `Validation` in the constant
    /// name.
    /// </summary>
    public const string AppSettingValidationModeType = "ValidateModeType";
    public const string AppSettingVascoSoapComponentType = "VascoSoapComponentType";
    public const string AppSettingVascoSoapPasswordFormat = "VascoSoapPasswordFormat";
    public const string AppSettingVascoSoapUrl = "VascoSoapUrl";
    public const string AppSettingWebAppID = "WebAppID";
    public const string AppSettingWebSiteMode = "WebSiteMode";
    /// <summary>
    /// Unlike its neighbours, this key has no `Enabled` suffix and is just `WindowsEventLog`.
    /// </summary>
    public const string AppSettingWindowsEventLogEnabled = "WindowsEventLog";
    /// <summary>
    /// The constants from here on are not setting keys. They are full HTTPS addresses written in
    /// the code, so changing one requires a rebuild rather than a configuration edit.
    /// </summary>
    public const string CRMURL = "https://quoting.vendor.example/user/push-notification/subscribe";
    /// <summary>
    /// The three `…SENDURL…` constants (default, EU and staging) differ only in the host's first
    /// label. Each is a bare scheme and host with no path, so callers must append any path they
    /// need.
    /// </summary>
    public const string DALDEVELSENDURL = "https://send.vendor.example";
    public const string DALDEVELSENDURLEU = "https://send-eu.vendor.example";
    public const string DALDEVELSENDURLSTAGING = "https://send-staging.vendor.example";
    /// <summary>
    /// Plain string used as a name prefix. It contains no separator at the end, so a caller that
    /// joins it to another part has to supply one.
    /// </summary>
    public const string KestrelServicePrefix = "Daldevel_Server_Kestrel";
    public const string LUCIDURL = "https://login.vendor.example";
    /// <summary>
    /// The staging quoting address is also a bare host. It shares no path with the subscription
    /// address at the top of this group, which carries its own full path.
    /// </summary>
    public const string QUOTINGURLSTAGING = "https://quoting-staging.vendor.example";
}
