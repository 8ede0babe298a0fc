using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class DownloadLatestVersion : UpgradeRecordingServerStep
    {
        public DownloadLatestVersion(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// A download happens only if the resolved zip path is missing. An explicit argument
        /// pointing at a missing file still downloads, but to DownloadedInstallFile, which
        /// ExtractFiles then does not read.
        /// </summary>
        protected override bool Run()
        {
            if (string.IsNullOrWhiteSpace(Configuration.ZipFilePath) ||
                !File.Exists(Configuration.ZipFilePath))
            {
                LogInfo("Downloading recording server file...");
                new SOLROTIAVersionRepository().DownloadZipFile(Configuration.DownloadedInstallFile);
                LogDone();
            }
            return true;
        }
    }
}
