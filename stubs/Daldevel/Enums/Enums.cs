// Stand-in for the maker's library (Daldevel.RemoteDesktopManager): enumerations the parts use, with the values they use.
namespace Daldevel.RemoteDesktopManager
{
    public enum LogMessageType
    {
        Information,
        Warning,
        Error,
        Debug,
        Silent,
        IT,
    }

    public enum LogMessageCategory
    {
        Startup,
    }

    /// <summary>Areas that can be traced in detail.</summary>
    public enum DebugLevel
    {
        Info,
        ActiveDirectory,
    }

    public enum DateFilter
    {
        Today,
        Yesterday,
        Week,
        CurrentWeek,
        CurrentMonth,
        LastMonth,
        LastMonthToDate,
        Last30Days,
        Last60Days,
        Last90Days,
        Period,
    }

    public enum DefaultBoolean
    {
        Default,
        True,
        False,
    }

    /// <summary>Written as Default, Yes or No in the stored XML.</summary>
    public enum TriStateBoolean
    {
        Default,

        [System.Xml.Serialization.XmlEnum("Yes")]
        True,

        [System.Xml.Serialization.XmlEnum("No")]
        False,
    }

    public enum PasswordPwnedUsage
    {
        Disabled,
        Enabled,
        RecommendedConnection,
        EnableForAll,
    }

    public enum PasswordComplexityTemplateUsage
    {
        Default,
        AllUser,
        MustUseCustom,
    }

    public enum ConnectionLogGridDateKind
    {
        All,
        Begin,
        Local,
        LocalTime,
    }

    public enum SyslogFramingMode
    {
        None,
    }

    public enum SyslogSenderProtocol
    {
        UDP,
    }

    public enum SessionCachingType
    {
        SingleSession,
        HttpSession,
    }

    public enum ValidationModeType
    {
        Default,
        Both,
    }

    public enum UserEntityPasswordFormat
    {
        SimpleHash,
        Encrypted,
    }

    public enum ProxyCredentialSettingType
    {
        None,
        CurrentUser,
        UseCustomCredential,
    }

    /// <summary>Local keeps values meant for this machine only; Normal is the shared form.</summary>
    public enum SerializationMode
    {
        Normal,
        Local,
    }

    public enum UserType
    {
        Standard,
    }

    public enum ServerUserType
    {
        Standard,
    }

    /// <summary>
    /// The console's colour theme; the default value (0) means "follow the Windows setting".
    /// The dark themes are 4 and 5.
    /// </summary>
    public enum WindowsUITheme
    {
        /// <summary>Follows the Windows setting.</summary>
        Default = 0,
        Light = 1,
        Dark = 4,
    }

    public enum BRAROVANEdition
    {
        Unknown,
        Free,
        Team,
        Enterprise,
        Platinum,
    }
}

namespace Daldevel.Server.Business
{
    public enum UsernameFormatType
    {
        UPN,
    }

    public enum TwoFactorUsage
    {
        None,
    }

    public enum SqlServerToBrarovanMigrationStatus
    {
        None,
        Migration,
    }
}

namespace Daldevel.Server.EncryptionConfiguration.Enums
{
    /// <summary>
    /// How the keys of the encryption configuration file are protected: AsmKey with the Windows
    /// data protection of the machine, Custom with a key of the installation (other systems).
    /// </summary>
    public enum EncryptionConfigSecureMode
    {
        AsmKey,
        Custom,
    }
}
