namespace Daldevel.RemoteDesktopManager.Business;

using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Managers;

/// <summary>
/// Base wrapper that owns the DirectoryEntry it is given and disposes it, so callers must not use
/// the entry after disposing this object.
/// </summary>
public class ActiveDirectoryObject : IDisposable
{
    private string containersOU;
    private readonly DirectoryEntry directoryEntry;
    private bool disposed;

    /// <summary>
    /// Gets the RDM  containers OU.
    /// </summary>
    /// <value>
    /// The containers OU.
    /// </value>
    public string ContainersOU
    {
        // Computed lazily on first read and cached; an empty or whitespace result is recomputed on
        // every later read.
        get
        {
            if (string.IsNullOrWhiteSpace(this.containersOU))
            {
                this.containersOU = this.CreateRDMGroup(this.GetRDMGroup(this.directoryEntry.Parent, new List<string>()).ToArray());
            }

            return this.containersOU;
        }
    }

    /// <summary>
    /// Creates the RDM group.
    /// </summary>
    /// <param name="groups">The groups.</param>
    private string CreateRDMGroup(IEnumerable<string> groups)
    {
        var rdmGroup = string.Empty;

        foreach (var group in groups.Reverse())
        {
            if (rdmGroup != string.Empty)
            {
                rdmGroup += "\\";
            }

            rdmGroup += group;
        }

        return rdmGroup;
    }

    /// <summary>
    /// Gets the RDM group.
    /// </summary>
    /// <param name="de">The De.</param>
    /// <param name="group">The group.</param>
    private List<string> GetRDMGroup(DirectoryEntry de, List<string> group)
    {
        try
        {
            if (de == null)
            {
                return group;
            }

            if (!de.Name.StartsWith("DC="))
            {
                group.Add(de.Name.Substring(3));
                return this.GetRDMGroup(de.Parent, group);
            }

            return group;
        }
        catch (COMException ex)
        {
            BusinessManager.LogService.LogDebug(ex);
            return group;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActiveDirectoryObject" /> class.
    /// </summary>
    /// <param name="directoryEntry">The directory entry.</param>
    public ActiveDirectoryObject(DirectoryEntry directoryEntry)
    {
        // Reads the entry before storing it; a missing "cn" when there is no "ou", or a missing
        // "distinguishedName", throws here.
        this.InitializeObject(directoryEntry);
        this.directoryEntry = directoryEntry;
    }

    /// <summary>
    /// Gets or sets the common name AKA Organizational Unit.
    /// </summary>
    /// <value>
    /// The name of the common.
    /// </value>
    public string CommonName { get; set; }

    /// <summary>
    /// Gets or sets the name of the distinguished.
    /// </summary>
    /// <value>
    /// The name of the distinguished.
    /// </value>
    public string DistinguishedName { get; set; }

    /// <summary>
    /// Get Path
    /// </summary>
    public string Path
    {
        get { return this.directoryEntry.Path; }
    }

    /// <summary>
    /// Releases all resources used by this <see cref="ActiveDirectoryObject" />.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected virtual void Dispose(bool disposing)
    {
        if (this.disposed)
        {
            return; // Don't dispose more than once
        }

        if (disposing)
        {
            this.directoryEntry.Dispose();
        }

        this.disposed = true;
    }

    /// <summary>
    /// Initializes the object.
    /// </summary>
    /// <param name="activeDirectoryObject">The active directory object.</param>
    protected void InitializeObject(DirectoryEntry activeDirectoryObject)
    {
        if (activeDirectoryObject.Properties["ou"].Count > 0)
        {
            this.CommonName = activeDirectoryObject.Properties["ou"][0].ToString();
        }
        else
        {
            this.CommonName = activeDirectoryObject.Properties["cn"][0].ToString();
        }

        this.DistinguishedName = activeDirectoryObject.Properties["distinguishedName"][0].ToString();
    }
}
