/*
 * Replaces the installed files with the new version's content. The package is either the zip given
 * as an argument or a download of the latest version, whose digital signature is then checked. The
 * zip is extracted into the temporary installation directory and checked for the expected DLL
 * before the current content is deleted, so a bad package is rejected while the old files are
 * still in place. If deleting the old files fails, the step tries to resolve locks on DLLs and
 * retries once. It then copies the extracted files into the installation path.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.IO;
using SOLROTIA.Console.Common.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class DeployContent : UpgradeStep
{
    public DeployContent(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        var zipFilePath = Configuration.Arguments.UpgradeZipPath;

        // Only the downloaded package goes through the existence and signature checks. A zip path
        // given by the user is unzipped as is.
        if (string.IsNullOrEmpty(zipFilePath))
        {
            LogInfo("Downloading content from the Internet...");
            zipFilePath = Path.Combine(Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");

            try
            {
                Configuration.LatestVersion.DownloadZipFile(zipFilePath);
            }
            catch (Exception)
            {
                LogError(MsgResources.UnableToDownloadTheFile);
                // Download errors are logged and then rethrown, not turned into a false result, so
                // the caller sees the original exception.
                throw;
            }

            if (!FileUtils.Exists(zipFilePath))
            {
                throw new SolrotiaException("The zip file has not been downloaded. Location:'" + zipFilePath + "'");
            }

            bool validZipFile = new InstallationHelper().CheckZipCertificate(zipFilePath);

            if (!validZipFile)
            {
                throw new SolrotiaException(MsgResources.TheDigitalSignatureCouldNotBeVerified);
            }
        }

        LogInfo("Unzipping content...");
        // Emptying the extraction target first keeps files from an earlier run out of the
        // validation and the copy.
        FileUtils.DeleteDirectory(Configuration.TempFolder.TempInstallationDirectory);
        // Passing false extracts entries straight into the target instead of keeping the archive's
        // top folder, so the DLL check and the copy see the package's files at the root.
        var unzipWithRootFolder = false;

        if (ZipHelper.UnzipFile(zipFilePath, Configuration.TempFolder.TempInstallationDirectory, unzipWithRootFolder, false) == false)
        {
            LogError("Error unzipping file.");
            return false; 
        }

        LogDone();

        // This check runs before anything is deleted, so an empty or wrong archive leaves the
        // existing installation untouched.
        if (FileLocationHelper.ConstainsBRAROVANDll(Configuration.TempFolder.TempInstallationDirectory) == false)
        {
            LogError(MsgResources.InstallationZipFileIsEmptyOrDoesntContainsSOLROTIAWebsite);
            return false;
        }

        LogInfo("Removing previous content...");

        try
        {
            FileUtils.DeleteDirectory(Configuration.CurrentInstanceInformation.InstallationPath, false, true, true);
        }
        catch (Exception ex)
        {
            LogWarning($"Failed to remove previous content: {ex.Message}");
            
            // Check for locked files
            LogInfo("Checking for locked files...");
            // Lock resolution is given only the "*.dll" pattern and the configured strategy. If it
            // reports failure, the step ends without a second delete attempt.
            if (!Common.Utils.FileLockResolutionHelper.TryResolveFileLocks(Configuration.CurrentInstanceInformation.InstallationPath, "*.dll", Configuration.LockResolutionStrategy, Configuration.Logger))
            {
                LogError("Failed to resolve file locks, cannot proceed with upgrade");
                return false;
            }
            
            // Try again after resolving locks
            LogInfo("Retrying removal of previous content...");
            try
            {
                // Only one retry is made, and a second failure ends the step with false after the
                // old content may already be partly removed.
                FileUtils.DeleteDirectory(Configuration.CurrentInstanceInformation.InstallationPath, false, true, true);
            }
            catch (Exception retryEx)
            {
                LogError($"Failed to remove previous content after resolving locks: {retryEx.Message}");
                return false;
            }
        }

        LogDone();

        LogInfo("Installing content...");
        // A false result from the copy fails the step without restoring files. Any rollback is
        // left to the chain's configured rollback step.
        if (FileUtils.CopyFiles(Configuration.TempFolder.TempInstallationDirectory, Configuration.CurrentInstanceInformation.InstallationPath) == false)
        {
            LogError("Error replacing web site files");
            return false;
        }
        LogDone();

        return true;
    }
}
