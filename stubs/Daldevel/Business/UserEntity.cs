// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business.Entities): a user with its account, profile and security rows.
using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>
    /// A user as three rows that share one identifier: the account, the profile (whose UserID
    /// points at the account) and the security settings.
    /// </summary>
    public class UserEntity
    {
        public UserAccountEntity UserAccount { get; set; } = new UserAccountEntity();

        public UserProfileEntity UserProfile { get; set; } = new UserProfileEntity();

        public UserSecurityEntity UserSecurity { get; set; } = new UserSecurityEntity();

        /// <summary>A new enabled user with fresh identifiers.</summary>
        public static UserEntity Create()
        {
            var user = new UserEntity();
            Guid id = Guid.NewGuid();
            user.UserAccount.ID = id;
            user.UserProfile.ID = Guid.NewGuid();
            user.UserProfile.UserID = id;
            user.UserSecurity.ID = id;
            user.UserSecurity.IsEnabled = true;
            return user;
        }

        /// <summary>The data kept in the account row's data column.</summary>
        public UserMetaData GetMetaData()
        {
            return new UserMetaData
            {
                Email = UserAccount.Email,
                FirstName = UserProfile.FirstName,
                LastName = UserProfile.LastName,
                Culture = UserProfile.Culture,
            };
        }
    }

    public class UserAccountEntity
    {
        public Guid ID { get; set; }

        public string Email { get; set; }

        public bool IsTemplate { get; set; }

        public bool UserMustChangePasswordAtNextLogon { get; set; }
    }

    public class UserProfileEntity
    {
        public Guid ID { get; set; }

        public Guid UserID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string CompanyName { get; set; }

        public string Department { get; set; }

        public string JobTitle { get; set; }

        public string Address { get; set; }

        public string State { get; set; }

        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public string Phone { get; set; }

        public string Workphone { get; set; }

        public string CellPhone { get; set; }

        public string Fax { get; set; }

        public string GravatarEmail { get; set; }

        public string Culture { get; set; }
    }

    public class UserSecurityEntity
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string UPN { get; set; }

        public string LoginEmail { get; set; }

        public UserType UserType { get; set; }

        public ServerUserType ServerUserType { get; set; }

        public bool IsAdministrator { get; set; }

        public bool IsEnabled { get; set; }

        public bool CanAdd { get; set; }

        public bool CanEdit { get; set; }

        public bool CanDelete { get; set; }

        public bool HasAccessRDM { get; set; }

        public bool HasAccessWeb { get; set; }

        public bool HasAccessWebLogin { get; set; }

        public bool HasAccessLauncher { get; set; }

        /// <summary>Identifiers of the repositories the user can open, as stored.</summary>
        public string Repositories { get; set; }

        public UserCustomSecurity CustomSecurity { get; set; } = new UserCustomSecurity();

        /// <summary>The custom security as the XML kept in the security row.</summary>
        public string GetProtectCustomSecurity()
        {
            return SerializationManager.SaveObjectToString(CustomSecurity);
        }
    }

    /// <summary>Rights that override the defaults of a user or user template.</summary>
    public class UserCustomSecurity
    {
        public TriStateBoolean HasUserVaultAccess { get; set; }
    }

    /// <summary>The account data written as XML in the account row.</summary>
    [XmlRoot("UserMetaData")]
    public class UserMetaData
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Culture { get; set; }

        public string ToXml()
        {
            return SerializationManager.SaveObjectToString(this);
        }
    }

    /// <summary>Template applied to new users of a data source.</summary>
    public class UserInfoTemplate
    {
        public UserCustomSecurity CustomSecurity { get; set; } = new UserCustomSecurity();

        public bool HasUserVaultAccess => CustomSecurity?.HasUserVaultAccess == TriStateBoolean.True;
    }

    public class SysLogSettings
    {
        public bool SyslogServerEnabled { get; set; }

        public string SyslogServerHostName { get; set; }

        public int SyslogServerPort { get; set; }

        public SyslogSenderProtocol SyslogServerProtocol { get; set; }

        public SyslogFramingMode SyslogServerFramingMode { get; set; }
    }

    /// <summary>The per-user connection overrides of a user, compressed.</summary>
    public class ConnectionOverrideInfoEntity
    {
        public Guid ID { get; set; }

        public string Data { get; set; }
    }

    /// <summary>A session token; its session key is kept encrypted, hex-encoded.</summary>
    public class RDMOTokenInfoEntity
    {
        public string SafeSessionKey { get; set; }
    }

    /// <summary>A file attached to an e-mail sent through the cloud service.</summary>
    public class RDMOEmailAttachment
    {
    }
}
