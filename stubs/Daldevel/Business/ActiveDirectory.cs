// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business): the enumerations of connections and Active Directory objects.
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

    public enum ActiveDirectoryComputerType
    {
        Undefined,
        Server,
    }
}
