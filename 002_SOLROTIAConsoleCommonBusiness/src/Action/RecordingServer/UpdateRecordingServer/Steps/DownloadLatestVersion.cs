/*
 * Makes sure an update zip is on disk: a user-given local zip that exists is used as is, otherwise
 * the latest current release is downloaded into the temp folder.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class DownloadLatestVersion : UpdateRecordingServerStep
    {
        public DownloadLatestVersion(UpdateRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            // A file downloaded by an earlier run is fetched again rather than reused.
            if (!string.IsNullOrWhiteSpace(Configuration.ZipFilePath) && File.Exists(Configuration.ZipFilePath)
                && !string.Equals(Configuration.ZipFilePath, Configuration.DownloadedInstallFile, System.StringComparison.OrdinalIgnoreCase))
            {
                // Example: with UpdateZipPath "D:\rs.zip" present, ZipFilePath is that path, it
                // differs from the temp update.zip, and the download is skipped; with no
                // UpdateZipPath, ZipFilePath equals DownloadedInstallFile and the download runs.
                return true;
            }

            LogInfo("Downloading recording server file...");

            try
            {
                SOLROTIAVersionRepository.GetLatestVersion(ReleaseType.Current).DownloadZipFile(
                    Configuration.DownloadedInstallFile);
            }
            catch (System.Exception)
            {
                LogError(MsgResources.UnableToDownloadTheFile);
                // The error is logged and then rethrown, so the failure still reaches the caller.
                throw;
            }

            LogDone();
            return true;
        }
    }
}
