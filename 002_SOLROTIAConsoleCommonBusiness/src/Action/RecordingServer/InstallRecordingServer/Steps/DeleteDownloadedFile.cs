/*
 * Rollback for the download. It removes the zip from the run's temp folder if the file is there.
 * It is constructed as never-failing and reports success whether or not a file existed.
 */
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeleteDownloadedFile : InstallRecordingServerStep
    {
        public DeleteDownloadedFile(InstallRecordingServerConfiguration config) : base(config, true)
        {
        }


        protected override bool Run()
        {
            if (File.Exists(Configuration.DownloadedInstallFile))
            {
                LogInfo("Deleting downloaded files...");
                File.Delete(Configuration.DownloadedInstallFile);
                LogDone();
            }

            return true;
        }
    }
}
