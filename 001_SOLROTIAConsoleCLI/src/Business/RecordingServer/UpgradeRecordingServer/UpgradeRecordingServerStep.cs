/*
 * Base for the upgrade steps: it passes the configuration's logger, neverFails and rollback step
 * to TaskChainStep and keeps the shared configuration for subclasses.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer
{
    abstract class UpgradeRecordingServerStep : TaskChainStep
    {
        public UpgradeRecordingServerStep(
            UpgradeRecordingServerConfiguration configuration,
            bool neverFails = false,
            TaskChainStep rollbackStep = null) :
            base(configuration.Logger, neverFails, rollbackStep)
        {
            Configuration = configuration;
        }

        public UpgradeRecordingServerConfiguration Configuration { get; }

        protected override void OnFail()
        {
            base.OnFail();
            // Logged after the base failure handling, to announce the rollback.
            LogInfo("Recording server upgrade failed. Initiating rollback...");
        }
    }
}
