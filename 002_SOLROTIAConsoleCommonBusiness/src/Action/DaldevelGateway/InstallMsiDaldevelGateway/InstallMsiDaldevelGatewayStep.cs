/*
 * Base class for MSI install steps. It ties them to the MSI configuration and forwards the
 * never-fails flag and optional rollback step to the task-chain step.
 */
namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;

internal abstract class InstallMsiDaldevelGatewayStep : TaskChainStep<IInstallMsiDaldevelGatewayConfiguration>
{
    protected InstallMsiDaldevelGatewayStep(IInstallMsiDaldevelGatewayConfiguration configuration, bool neverFails = false, TaskChainStep<IInstallMsiDaldevelGatewayConfiguration> rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }
}
