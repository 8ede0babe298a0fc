/*
 * Cleanup step that deletes the downloaded zip, the two temporary folders and the AppData folder
 * under the backup keys path. Each target is removed only if it exists, and the step always
 * succeeds.
 */
using System.IO;
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Install;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeleteTemporaryData : InstallStep
  {
    public DeleteTemporaryData(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      LogInfo("Deleting temporary data...");

      var zipFile = Path.Combine(Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");
      if (FileUtils.Exists(zipFile))
      {
        File.Delete(zipFile);
      }

      if (Directory.Exists(Configuration.TempFolder.TempInstallationDirectory))
      {
        FileUtils.DeleteDirectory(Configuration.TempFolder.TempInstallationDirectory, true);
      }

      if (Directory.Exists(Configuration.TempFolder.TempServerDirectory))
      {
        FileUtils.DeleteDirectory(Configuration.TempFolder.TempServerDirectory, true);
      }

      // This AppData folder is the one the write-permission check creates under the backup path.
      // The keys file, which is written directly into the backup path, is kept.
      if (Directory.Exists(Path.Combine(Configuration.InstallArguments.BackupEncryptionKeysPath, InstallConfiguration.AppDataFolder)))
      {
        FileUtils.DeleteDirectory(Path.Combine(Configuration.InstallArguments.BackupEncryptionKeysPath, InstallConfiguration.AppDataFolder), true);
      }

      LogDone();

      return true;
    }
  }
}
