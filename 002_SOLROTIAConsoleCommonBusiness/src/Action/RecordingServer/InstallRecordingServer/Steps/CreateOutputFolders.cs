/*
 * Makes sure the output folder and its collector subfolder exist. It records whether the output
 * folder was newly created, so the paired DeleteOutputFolder rollback knows whether to remove it
 * wholly or only the collector subfolder. The step always reports success.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateOutputFolders : InstallRecordingServerStep
    {
        public CreateOutputFolders(
            InstallRecordingServerConfiguration config,
            InstallRecordingServerStep rollbackStep = null) : base(config, rollbackStep: rollbackStep)
        {
        }


        protected override bool Run()
        {
            LogInfo("Ensure output folder exists...");
            Configuration.HasCreatedOutpuFolder = FileUtils.EnsureDirectoryExists(Configuration.OutputFolder);
            LogDone();

            LogInfo("Creating collector output folder...");
            FileUtils.EnsureDirectoryExists(Configuration.CollectorOutputFolder);
            LogDone();
            return true;
        }
    }
}
