// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business): the Active Directory console connection and its enumerations.
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionType
    {
        ActiveDirectory,
    }

    public enum ActiveDirectoryFilterMode
    {
        NonRecursiveModeEqual,
        Other,
    }

    public enum ActiveDirectoryDomainType
    {
        DnsDiscoveryDomainController,
        SpecificDomainController,
        CustomLdapString,
    }

    public enum ActiveDirectoryComputerType
    {
        Undefined,
        Server,
    }

    public enum ActiveDirectorySearchScope
    {
        Subtree,
        Children,
    }

    /// <summary>A connection entry; only the Active Directory console part is held here.</summary>
    public class Connection
    {
        public ConnectionType ConnectionType { get; set; }

        public ActiveDirectoryConsoleSettings ActiveDirectoryConsole { get; set; } = new ActiveDirectoryConsoleSettings();
    }

    /// <summary>How an Active Directory console connection finds its directory.</summary>
    public class ActiveDirectoryConsoleSettings
    {
        public ActiveDirectoryDomainType DomainControllerSelection { get; set; }

        /// <summary>The domain controller, or the whole LDAP string for CustomLdapString.</summary>
        public string Host { get; set; }

        public bool IsLDAPS { get; set; }

        /// <summary>The LDAPS port; 0 for the default port.</summary>
        public int LDAPSCustomPort { get; set; }

        public string OrganisationalUnit { get; set; }
    }
}
