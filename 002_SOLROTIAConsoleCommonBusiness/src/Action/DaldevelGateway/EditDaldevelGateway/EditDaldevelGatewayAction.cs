using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway;

/// <summary>
/// Changes the settings of the installed Daldevel Gateway server.
/// </summary>
public class EditDaldevelGatewayAction : BaseAction<InstallDaldevelGatewayConfiguration>
{
    /// <summary>
    /// Creates a new instance of the <see cref="EditDaldevelGatewayAction" /> class.
    /// </summary>
    /// <param name="configuration">Task configuration.</param>
    public EditDaldevelGatewayAction(InstallDaldevelGatewayConfiguration configuration) : base(configuration)
    {
    }

    /// <inheritdoc />
    protected override BaseTaskChainStep[] CreateSteps(InstallDaldevelGatewayConfiguration configuration)
    {
        // The settings are checked before the service is stopped, and the service reads the new
        // settings when it starts again.
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Editing Daldevel Gateway server..."),
            new ValidateArgumentsStep(configuration),
            new StopGatewayServiceStep(configuration),
            new ConfigureGatewayServiceStep(configuration),
            new StartGatewayServiceStep(configuration)
        };
    }
}
