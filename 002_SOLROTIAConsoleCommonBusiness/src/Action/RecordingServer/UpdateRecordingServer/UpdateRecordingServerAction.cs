/*
 * Defines the recording server update as an ordered chain of steps over one shared configuration:
 * stop the services, move their folders to backups, fetch the zip, extract it, restore
 * configurations, start the services and delete the backups. Three steps carry a rollback partner
 * meant to undo them, and a failure logs a rollback message after the base handling.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer
{
    public class UpdateRecordingServerAction : BaseAction<UpdateRecordingServerConfiguration>
    {
        public UpdateRecordingServerAction(UpdateRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override void OnFail(object sender, EventArgs e)
        {
            base.OnFail(sender, e);
            this.LogInfo("Recording server update failed. Initiating rollback...");
        }

        protected override BaseTaskChainStep[] CreateSteps(UpdateRecordingServerConfiguration configuration)
        {
            // Order matters: Backup follows StopServer and precedes ExtractFiles, whose rollback
            // deletes the same service paths, and Cleanup comes last so backups are deleted only
            // after StartServer.
            return new BaseTaskChainStep[]
            {
                new Start(configuration),
                new GetInstallationInformation(configuration),
                new StopServer(configuration,
                    rollbackStep: new StartServer(configuration)
                ),
                new Backup(configuration,
                    rollbackStep: new Restore(configuration)
                ),
                // Download
                new DownloadLatestVersion(configuration),

                // Install
                new ExtractFiles(configuration,
                    rollbackStep: new DeleteExtractedFiles(configuration)
                ),
                new RestoreConfigurations(configuration),

                // Start
                new StartServer(configuration),

                // Cleanup
                new Cleanup(configuration),
            };
        }
    }
}
