/*
 * Upgrades the recording server by running a fixed chain of steps in order: start, read
 * installation information, stop the server, back up, download the latest version, extract files,
 * restore configurations, start the server and clean up. Three steps are built with a paired step:
 * stopping with starting, backup with restore, and extraction with deleting the extracted files.
 */
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps;
using Daldevel;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer
{
    public class UpgradeRecordingServerAction : BaseAction<UpgradeRecordingServerConfiguration>
    {
        public UpgradeRecordingServerAction(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override BaseTaskChainStep[] CreateSteps(UpgradeRecordingServerConfiguration configuration)
        {
            return new BaseTaskChainStep[]
            {
                new Start(configuration, false, null),
                new GetInstallationInformation(configuration),
                new StopServer(configuration, new StartServer(configuration)),
                new Backup(configuration, new Restore(configuration)),
                new DownloadLatestVersion(configuration),
                new ExtractFiles(configuration, new DeleteExtractedFiles(configuration)),
                new RestoreConfigurations(configuration),
                new StartServer(configuration),
                new Cleanup(configuration)
            };
        }

        protected override void OnFail(object sender, System.EventArgs e)
        {
            // The base failure handling runs first, then the rollback notice is logged.
            base.OnFail(sender, e);
            LogInfo("Recording server upgrade failed. Initiating rollback...");
        }
    }
}
