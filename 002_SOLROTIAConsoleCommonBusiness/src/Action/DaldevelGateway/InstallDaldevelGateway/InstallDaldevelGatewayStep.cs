/*
 * Base class for install steps. It passes the configuration, the never-fails flag and an optional
 * rollback step straight to the generic task-chain step.
 */
namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;

internal abstract class InstallDaldevelGatewayStep : TaskChainStep<IInstallDaldevelGatewayConfiguration>
{
    protected InstallDaldevelGatewayStep(IInstallDaldevelGatewayConfiguration configuration, bool neverFails = false, TaskChainStep<IInstallDaldevelGatewayConfiguration> rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }
}
