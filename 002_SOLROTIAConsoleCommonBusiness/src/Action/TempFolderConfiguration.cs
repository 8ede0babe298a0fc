/*
 * Lays out the working folders for one run under the system temp path and hands out their paths.
 * The constructor creates the shared BRAROVAN root and the run's stamp folder at once; every other
 * folder is created only when its property is read, and each read recreates it if it was deleted
 * meanwhile.
 */
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Temp layout: the shared BRAROVAN root holds Install and ImportedRecoveryKit; the per-run stamp
/// folder holds Config and Backup.
/// </summary>
public class TempFolderConfiguration
{
    public const string BackupFolderName = "Backup";
    public const string ConfigFolderName = "Config";
    public const string DBScriptsFolderName = "DBScripts";
    public const string DaldevelGatewayFolderName = "DaldevelGateway";
    public const string ImportedRecoveryKitFolderName = "ImportedRecoveryKit";
    public const string InstallFolderName = "Install";

    public TempFolderConfiguration(string startDateTimeStamp)
    {
        this.StartDateStamp = startDateTimeStamp;
        this.ConfigureTempFolder();
    }

    /// <summary>
    /// Used unchanged as the name of the per-run folder, so runs given the same stamp share Config
    /// and Backup.
    /// </summary>
    public string StartDateStamp { private set; get; }

    public string TempBackupConfigDirectory
    {
        get
        {
            var folder = FileUtils.Combine(this.TempServerDirectory, ConfigFolderName);
            FileUtils.EnsureDirectoryExists(folder);
            return folder;
        }
    }

    public string TempBackupDirectory
    {
        get
        {
            var folder = FileUtils.Combine(this.TempServerDirectory, BackupFolderName);
            FileUtils.EnsureDirectoryExists(folder);
            return folder;
        }
    }

    public string TempDBScriptDirectory
    {
        get
        {
            // DBScripts sits under Install, so with root R it resolves to R/Install/DBScripts,
            // shared by all runs rather than kept per stamp.
            var folder = FileUtils.Combine(this.TempInstallationDirectory, DBScriptsFolderName);
            FileUtils.EnsureDirectoryExists(folder);
            return folder;
        }
    }

    public string TempDaldevelGatewayDirectory
    {
        get
        {
            // Like DBScripts, DaldevelGateway lives under the shared Install folder.
            var folder = FileUtils.Combine(this.TempInstallationDirectory, DaldevelGatewayFolderName);
            FileUtils.EnsureDirectoryExists(folder);
            return folder;
        }
    }

    public string TempImportedRecoveryKitDirectory
    {
        get
        {
            var folder = FileUtils.Combine(this.TempRootServerDirectory, ImportedRecoveryKitFolderName);
            FileUtils.EnsureDirectoryExists(folder);
            return folder;
        }
    }

    public string TempInstallationDirectory
    {
        get
        {
            var folder = FileUtils.Combine(this.TempRootServerDirectory, InstallFolderName);
            FileUtils.EnsureDirectoryExists(folder);
            return folder;
        }
    }

    public string TempRootServerDirectory { private set; get; }

    public string TempServerDirectory { private set; get; }

    private void ConfigureTempFolder()
    {
        // With stamp S, the root is the temp path plus BRAROVAN and the run folder is that root
        // plus S, so TempBackupConfigDirectory ends in BRAROVAN/S/Config.
        var tempRootServerDirectory = FileUtils.GetFullPath(FileUtils.Combine(Path.GetTempPath(), "BRAROVAN"));
        FileUtils.EnsureDirectoryExists(tempRootServerDirectory);
        this.TempRootServerDirectory = tempRootServerDirectory;

        var tempServerDirectory = FileUtils.Combine(tempRootServerDirectory, this.StartDateStamp);
        FileUtils.EnsureDirectoryExists(tempServerDirectory);
        this.TempServerDirectory = tempServerDirectory;
    }
}
