/*
 * Base class for side-by-side install steps. It ties them to the side-by-side configuration and
 * forwards the never-fails flag and optional rollback step.
 */
namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide.Steps;

internal abstract class InstallDaldevelGatewaySideBySideStep : TaskChainStep<IInstallDaldevelGatewaySideBySideConfiguration>
{
    protected InstallDaldevelGatewaySideBySideStep(IInstallDaldevelGatewaySideBySideConfiguration configuration, bool neverFails = false, TaskChainStep<IInstallDaldevelGatewaySideBySideConfiguration> rollbackStep = null) 
        : base(configuration, neverFails, rollbackStep)
    {
    }
}
