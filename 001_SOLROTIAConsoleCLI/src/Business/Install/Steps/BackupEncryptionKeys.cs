/*
 * Install step that exports the encryption keys of the installed site to EncryptionKeys.bin in the
 * backup folder. The file is protected with the backup password given as an install argument, and
 * the backup folder is created if it is missing.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class BackupEncryptionKeys : InstallStep
  {
    public BackupEncryptionKeys(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      LogInfo("Creating backup encryption keys file...");

      var path = Configuration.InstallArguments.GetSolrotiaFullPath();
      // Without a resolved installation path there is nothing to export, so the step fails before
      // it touches the backup folder.
      if (path == null)
        return false;

      if (!System.IO.Directory.Exists(Configuration.InstallArguments.BackupEncryptionKeysPath))
      {
        System.IO.Directory.CreateDirectory(Configuration.InstallArguments.BackupEncryptionKeysPath);
      }

      try
      {
        EncryptionConfigManager.ExportKeysToFile(path, Configuration.InstallArguments.BackupEncryptionKeysPath + @"\EncryptionKeys.bin", Configuration.InstallArguments.BackupEncryptionKeysPassword, new EncryptionKeysExportInfo());
      }
      catch (System.UnauthorizedAccessException)
      {
        LogError("Unable to write file : " + Configuration.InstallArguments.BackupEncryptionKeysPath + @"\EncryptionKeys.bin.");
        return false;
      }

      LogDone();

      return true;
    }
  }
}
