namespace Daldevel.RemoteDesktopManager.Business;

using System.DirectoryServices;

/// <summary>
/// An Active Directory Printer object
/// </summary>
public class ActiveDirectoryPrinter : ActiveDirectoryObject
{
    /// <summary>
    /// Base initialisation runs first, so CommonName and DistinguishedName are already set when
    /// printer fields are read.
    /// </summary>
    public ActiveDirectoryPrinter(DirectoryEntry directoryEntry) : base(directoryEntry)
    {
        this.InitializePrinter(directoryEntry);
    }

    /// <summary>
    /// Gets or sets the name of the printer.
    /// </summary>
    /// <value>
    /// The name of the printer.
    /// </value>
    public string PrinterName { get; set; }

    /// <summary>
    /// Gets or sets the name of the server.
    /// </summary>
    /// <value>
    /// The name of the server.
    /// </value>
    public string ServerName { get; set; }

    /// <summary>
    /// Initializes the printer.
    /// </summary>
    /// <param name="printer">The printer.</param>
    protected void InitializePrinter(DirectoryEntry printer)
    {
        this.PrinterName = printer.Properties["printerName"].Value == null ? string.Empty : printer.Properties["printerName"].Value.ToString();
        this.ServerName = printer.Properties["serverName"].Value == null ? string.Empty : printer.Properties["serverName"].Value.ToString();
    }
}
