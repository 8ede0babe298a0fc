/*
 * Replaces the installed files with new content. It takes the upgrade zip from UpgradeZipPath or
 * downloads one, unzips it into the shared Install temp folder, and checks the result. It then
 * deletes the installation folder and copies the unzipped files in. Every failure after the unzip
 * returns false, which makes BackupInstallation's rollback restore the snapshot.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class DeployContent : UpgradeStep
    {
        public DeployContent(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            var zipPath = this.Configuration.UpgradeZipPath;
            // A null or empty UpgradeZipPath means download. The file goes to the shared temp
            // root, and if it is missing afterwards a SolrotiaException is thrown, whose message
            // alone is logged.
            if (string.IsNullOrEmpty(zipPath))
            {
                this.LogInfo("Downloading content from the Internet...");

                var repository = new SOLROTIAVersionRepository();
                zipPath = Path.Combine(this.Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");
                repository.DownloadZipFile(zipPath);

                if (!FileUtils.Exists(zipPath))
                {
                    throw new SolrotiaException("The zip file has not been downloaded. Location:'" + zipPath + "'");
                }
            }

            this.LogInfo("Unzipping content...");
            // The property read on the next line recreates the folder after this delete, so the
            // unzip target exists.
            FileUtils.DeleteDirectory(this.Configuration.TempFolder.TempInstallationDirectory, true);
            if (!ZipHelper.UnzipFile(zipPath, this.Configuration.TempFolder.TempInstallationDirectory))
            {
                this.LogError("Error unzipping file.");
                return false;
            }
            this.LogDone();

            // Checking for bin\Daldevel.Server.dll before the delete below keeps a zip without the
            // server files from wiping the live installation.
            if (!FileUtils.Exists(FileUtils.Combine(this.Configuration.TempFolder.TempInstallationDirectory, @"bin\Daldevel.Server.dll")))
            {
                this.LogError(MsgResources.InstallationZipFileIsEmptyOrDoesntContainsSOLROTIAWebsite);
                return false;
            }

            this.LogInfo("Removing previous content...");
            try
            {
                FileUtils.DeleteDirectory(this.Configuration.Instance.InstallationPath);
            }
            catch (Exception ex)
            {
                this.LogError(ex.ToString());
                return false;
            }
            this.LogDone();

            this.LogInfo("Installing content...");
            if (!FileUtils.CopyFiles(this.Configuration.TempFolder.TempInstallationDirectory, this.Configuration.Instance.InstallationPath))
            {
                this.LogError("Error replacing web site files");
                return false;
            }
            this.LogDone();

            return true;
        }
    }
}
