/*
 * Base class for the install steps that fixes the generic chain step to the install configuration.
 * By default a step may fail and has no rollback step.
 */
namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer
{
    internal abstract class InstallRecordingServerStep : TaskChainStep<InstallRecordingServerConfiguration>
    {
        protected InstallRecordingServerStep(InstallRecordingServerConfiguration configuration, bool neverFails = false,
            TaskChainStep<InstallRecordingServerConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }
    }
}
