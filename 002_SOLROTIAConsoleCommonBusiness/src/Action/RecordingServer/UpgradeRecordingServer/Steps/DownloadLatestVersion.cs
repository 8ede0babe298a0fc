using SOLROTIA.Console.Common.Business.Action.Server.Install;
using Daldevel.Utils;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class DownloadLatestVersion : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadLatestVersion" /> class.
        /// DownloadLatestVersion install step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public DownloadLatestVersion(UpgradeRecordingServerConfiguration configuration)
            : base(configuration, false)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            // Download only if no file is specified
            if (string.IsNullOrWhiteSpace(Configuration.ZipFilePath) || !File.Exists(Configuration.ZipFilePath)
                || string.Equals(Configuration.ZipFilePath, Configuration.DownloadedInstallFile, StringComparison.OrdinalIgnoreCase))
            {
                LogInfo("Downloading recording server file...");
                var repository = new SOLROTIAVersionRepository();
                // Always writes to the temp download path, which ZipFilePath then returns when no
                // explicit zip was given.
                repository.DownloadZipFile(Configuration.DownloadedInstallFile);
                LogDone();
            }
            
            return true;
        }
    }
}
