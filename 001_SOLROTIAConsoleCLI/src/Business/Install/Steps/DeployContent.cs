/*
 * Install step that puts the site files into the installation folder. The content comes from the
 * given zip or, when none is given, from a download into the temporary root folder. It is unpacked
 * into the temporary installation folder, checked for the server assembly, and only then copied to
 * the installation path.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeployContent : InstallStep
  {
    public DeployContent(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      var zipFile = Configuration.InstallArguments.SourceZipPath;

      if (!Directory.Exists(Configuration.InstallArguments.GetSolrotiaFullPath()))
      {
        Directory.CreateDirectory(Configuration.InstallArguments.GetSolrotiaFullPath());
      }

      // An empty SourceZipPath means the content is downloaded; the download goes to the same zip
      // path that the delete steps clean up.
      if (string.IsNullOrEmpty(zipFile))
      {
        LogInfo("Downloading content from the Internet...");

        var repo = new SOLROTIAVersionRepository();
        zipFile = Path.Combine(Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");
        repo.DownloadZipFile(zipFile);

        // If the file is missing after the download, the step throws instead of returning false.
        if (!FileUtils.Exists(zipFile))
        {
          throw new SolrotiaException("The zip file has not been downloaded. Location:'" + zipFile + "'");
        }

        LogDone();
      }

      LogInfo("Unzipping content...");

      // Clearing the temporary folder first keeps files from an earlier unpack from being copied
      // along with the new content.
      FileUtils.DeleteDirectory(Configuration.TempFolder.TempInstallationDirectory, true);

      if (!ZipHelper.UnzipFile(zipFile, Configuration.TempFolder.TempInstallationDirectory, false))
      {
        LogError("Error unzipping file.");
        return false;
      }

      LogDone();

      // A zip without bin\Daldevel.Server.dll is rejected before any file reaches the
      // installation folder.
      if (!FileUtils.Exists(FileUtils.Combine(Configuration.TempFolder.TempInstallationDirectory, @"bin\Daldevel.Server.dll")))
      {
        LogError(MsgResources.InstallationZipFileIsEmptyOrDoesntContainsSOLROTIAWebsite);
        return false;
      }

      LogInfo("Installing content to '" + Configuration.InstallArguments.GetSolrotiaFullPath() + "'...");

      // The copy reads from the temporary folder, never straight from the zip.
      if (!FileUtils.CopyFiles(Configuration.TempFolder.TempInstallationDirectory, Configuration.InstallArguments.GetSolrotiaFullPath()))
      {
        LogError("Error while installing website files.");
        return false;
      }

      LogDone();

      return true;
    }
  }
}
