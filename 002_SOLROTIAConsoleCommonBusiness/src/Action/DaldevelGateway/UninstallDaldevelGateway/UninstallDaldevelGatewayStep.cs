namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway;

/// <summary>
/// Uninstall Daldevel Gateway server steps.
/// </summary>
internal abstract class UninstallDaldevelGatewayStep : TaskChainStep<UninstallDaldevelGatewayConfiguration>
{
    /// <summary>
    /// Creates a new instance of the <see cref="UninstallDaldevelGatewayStep" /> class.
    /// </summary>
    /// <param name="configuration">Task configuration.</param>
    /// <param name="neverFails">Ignore the error if it happens.</param>
    /// <param name="rollbackStep">Step to run if an error occur.</param>
    protected UninstallDaldevelGatewayStep(UninstallDaldevelGatewayConfiguration configuration, bool neverFails = false, TaskChainStep<UninstallDaldevelGatewayConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
    }
}
