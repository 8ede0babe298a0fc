namespace SOLROTIA.Console.Common.Business.Models;

/// <summary>
/// A configuration file that is copied aside before an upgrade and merged back afterwards: the
/// file in its folder, and its copy in the backup folder under the same name.
/// </summary>
public class BackupConfigurationFile
{
    private readonly string backupDirectory;
    private readonly string directory;

    public BackupConfigurationFile(string filename, string directory, string backupDirectory)
    {
        Filename = filename;
        this.directory = directory;
        this.backupDirectory = backupDirectory;
    }

    /// <summary>
    /// Null when the backup folder is not known.
    /// </summary>
    public string BackupConfigurationFileName => backupDirectory == null ? null : Path.Combine(backupDirectory, Filename);

    /// <summary>
    /// Null when the installation folder is not known, so the file is treated as missing.
    /// </summary>
    public string ConfigurationFileName => directory == null ? null : Path.Combine(directory, Filename);

    public string Filename { get; }
}
