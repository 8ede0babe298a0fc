/*
 * Wraps a directory computer entry and adds its DNS host name and, on request, an IP address. The
 * base constructors run first, so CommonName, the account name and the description are already
 * filled before resolution starts.
 */
namespace Daldevel.RemoteDesktopManager.Business;

using System;
using System.DirectoryServices;
using Daldevel.RemoteDesktopManager.Managers;

public class ActiveDirectoryComputer : ActiveDirectorySamAccountObject
{
    public ActiveDirectoryComputer(DirectoryEntry directoryEntry, string descriptionAttributeOverride = "", bool resolveIPAddress = false) : base(directoryEntry,  descriptionAttributeOverride)
    {
        this.InitalizeComputer(directoryEntry, resolveIPAddress);
    }

    public string DNSHostName { get; set; }
    public string IPAddress { get; set; }


    private void InitalizeComputer(DirectoryEntry directoryEntry, bool resolveIPAddress)
    {
        // A missing dNSHostName attribute gives an empty string instead of null.
        this.DNSHostName = directoryEntry.Properties["dNSHostName"].Value == null ? string.Empty : directoryEntry.Properties["dNSHostname"].Value.ToString();
        this.IPAddress = string.Empty;
        if (resolveIPAddress)
        {
            try
            {
                // The lookup uses the common name, not DNSHostName. Any failure is logged at debug
                // level and leaves IPAddress empty.
                this.IPAddress = BusinessManager.ConnectionService.ResolveHostIP(this.CommonName);
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogDebug(ex);
            }
        }
    }
}
