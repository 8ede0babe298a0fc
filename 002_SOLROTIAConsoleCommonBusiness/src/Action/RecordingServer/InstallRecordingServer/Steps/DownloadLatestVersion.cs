/*
 * Downloads the current release archive to Configuration.DownloadedInstallFile and checks its
 * digital signature. If a ZipFilePath is already set and names an existing file, the step does
 * neither.
 */
using System;
using SOLROTIA.Cli.ApiWrapper;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class DownloadLatestVersion : InstallRecordingServerStep
    {
        public DownloadLatestVersion(InstallRecordingServerConfiguration config, InstallRecordingServerStep rollbackStep = null) : base(config, false, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // When a supplied archive already exists on disk, the step returns true at once and
            // skips the signature check as well.
            if (!string.IsNullOrWhiteSpace(Configuration.ZipFilePath)
                && System.IO.File.Exists(Configuration.ZipFilePath))
            {
                return true;
            }

            LogInfo("Downloading recording server file...");

            try
            {
                SOLROTIAVersionRepository.GetLatestVersion(ReleaseType.Current).DownloadZipFile(Configuration.DownloadedInstallFile);
            }
            catch (Exception)
            {
                LogError(MsgResources.UnableToDownloadTheFile);
                // The failure is logged and the original exception is rethrown, so a download
                // error leaves the step as an exception rather than as a false result.
                throw;
            }

            // An archive that fails the certificate check makes the step return false after
            // logging, without throwing.
            if(!new InstallationHelper().CheckZipCertificate(Configuration.DownloadedInstallFile))
            {
                LogError(MsgResources.TheDigitalSignatureCouldNotBeVerified);
                return false;
            }

            LogDone();
            return true;
        }

    }
}
