/*
 * Opening upgrade step that logs the start message and succeeds. neverFails and a rollback step
 * pass through to the base, defaulting to false and null.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class Start : UpgradeRecordingServerStep
    {
        public Start(
            UpgradeRecordingServerConfiguration configuration,
            bool neverFails = false,
            TaskChainStep rollbackStep = null) :
            base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Upgrading recording server...");
            return true;
        }
    }
}
