/*
 * First step of the update chain. It only logs that the upgrade began and always succeeds, though
 * it still accepts a never-fail flag and a rollback step.
 */
namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class Start : UpdateRecordingServerStep
    {
        public Start(UpdateRecordingServerConfiguration configuration, bool neverFails = false,
            UpdateRecordingServerStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }


        protected override bool Run()
        {
            LogInfo("Upgrading recording server...");
            return true;
        }
    }
}
