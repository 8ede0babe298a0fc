/*
 * Base for the uninstall steps: it hands the configuration's logger, neverFails and rollback step
 * to TaskChainStep and keeps the configuration for subclasses.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer
{
    abstract class UninstallRecordingServerStep : TaskChainStep
    {
        public UninstallRecordingServerStep(
            UninstallRecordingServerConfiguration config,
            bool neverFails = false,
            TaskChainStep rollbackStep = null) :
            base(config.Logger, neverFails, rollbackStep)
        {
            Configuration = config;
        }

        public UninstallRecordingServerConfiguration Configuration { get; }

        protected override void OnFail()
        {
            base.OnFail();
            // Runs after the base failure handling and adds the uninstall-failed message.
            LogInfo("Recording server services uninstallation failed.");
        }
    }
}
