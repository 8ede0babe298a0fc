using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class DownloadLatestVersion : UpgradeRecordingServerStep
    {
        public DownloadLatestVersion(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// A download happens if the resolved zip path is missing or is the file an earlier run
        /// downloaded. An explicit argument
        /// pointing at a missing file still downloads, but to DownloadedInstallFile, which
        /// ExtractFiles then does not read.
        /// </summary>
        protected override bool Run()
        {
            if (string.IsNullOrWhiteSpace(Configuration.ZipFilePath) ||
                !File.Exists(Configuration.ZipFilePath) ||
                string.Equals(Configuration.ZipFilePath, Configuration.DownloadedInstallFile, System.StringComparison.OrdinalIgnoreCase))
            {
                LogInfo("Downloading recording server file...");
                new SOLROTIAVersionRepository().DownloadZipFile(Configuration.DownloadedInstallFile);
                LogDone();
            }
            return true;
        }
    }
}
