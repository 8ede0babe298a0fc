/*
 * Ensures the output folder and its collector subfolder exist. It records whether the output
 * folder was newly made, so DeleteOutputFolder removes the whole folder only when this run created
 * it.
 */
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.CLI.Manager;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Create the output folders
    /// </summary>
    internal class CreateOutputFolders : InstallRecordingServerStep
    {
        public CreateOutputFolders(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep = null)
            : base(config,false, rollbackStep)
        { }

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
