/*
 * Rollback step that removes the downloaded zip, both temporary folders and the installation
 * folder.
 */
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeleteDeployedContent : InstallStep
  {
    public DeleteDeployedContent(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      LogInfo("Rollback installation files...");

      var zipFile = Path.Combine(Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");
      // Each target is checked first, so the step still succeeds when an earlier step never
      // created it; Run always returns true.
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

      if (Directory.Exists(Configuration.InstallArguments.GetSolrotiaFullPath()))
      {
        FileUtils.DeleteDirectory(Configuration.InstallArguments.GetSolrotiaFullPath(), true);
      }

      LogDone();
      return true;
    }
  }
}
