namespace Daldevel.RemoteDesktopManager.Business;

using System.DirectoryServices;

public class ActiveDirectorySamAccountObject : ActiveDirectoryObject
{
    /// <summary>
    /// Base constructor dereferences the entry before the null check in InitializeSamAccountObject
    /// can take effect.
    /// </summary>
    public ActiveDirectorySamAccountObject(DirectoryEntry directoryEntry, string descriptionAttributeOverride) : base(directoryEntry)
    {
        this.InitializeSamAccountObject(directoryEntry, descriptionAttributeOverride);
    }

    /// <summary>
    /// Gets or sets the name of the user logon.
    /// </summary>
    public string AccountName { get; set; }
   
    /// <summary>
    /// Gets or sets the description of the AD Account (Windows 2000).
    /// </summary>
    /// <value>
    /// The description of the AD Account (Windows 2000).
    /// </value>
    public string Description { get; set; }

    /// <summary>
    /// Initializes the sam account object.
    /// </summary>
    /// <param name="directoryEntry">The directory entry.</param>
    /// <param name="descriptionAttributeOverride">The description attribute override.</param>
    protected void InitializeSamAccountObject(DirectoryEntry directoryEntry, string descriptionAttributeOverride)
    {
        if (directoryEntry == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(descriptionAttributeOverride))
        {
            descriptionAttributeOverride = "description";
        }

        var samCollection = directoryEntry.Properties["samaccountname"];
        if (samCollection.Count > 0)
        {
            this.AccountName = samCollection[0].ToString();
        }

        this.Description = directoryEntry.Properties[descriptionAttributeOverride].Value == null ? string.Empty : directoryEntry.Properties[descriptionAttributeOverride].Value.ToString();
    }
}
