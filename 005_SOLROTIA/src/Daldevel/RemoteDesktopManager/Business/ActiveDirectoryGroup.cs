/*
 * Represents a directory group whose names, account name and description are all filled by its
 * base classes.
 */
namespace Daldevel.RemoteDesktopManager.Business;

using System.DirectoryServices;
using Daldevel.RemoteDesktopManager.Managers;

public class ActiveDirectoryGroup : ActiveDirectorySamAccountObject
{
    public ActiveDirectoryGroup(DirectoryEntry directoryEntry, string descriptionAttributeOverride) : base(directoryEntry, descriptionAttributeOverride)
    {
    }
}
