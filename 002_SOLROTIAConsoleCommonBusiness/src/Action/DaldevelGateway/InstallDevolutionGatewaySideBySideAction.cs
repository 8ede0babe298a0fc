/*
 * Assembles the chain for a side-by-side gateway install. It differs from the plain install in
 * four ways: it checks the current instance, runs ValidateSideBySideStep instead of
 * ValidateArgumentsStep, adds ConfigureDaldevelGatewayRule before the MSI install, and finishes
 * with CreateDaldevelGatewayRecordStep. Every step receives the same
 * InstallDaldevelGatewaySideBySideConfiguration.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Installs a new Daldevel Gateway server side-by-side.
/// </summary>
public class InstallDevolutionGatewaySideBySideAction : BaseAction<InstallDaldevelGatewaySideBySideConfiguration>
{
	/// <summary>
	/// Creates a new instance of the <see cref="InstallDevolutionGatewaySideBySideAction" /> class.
	/// </summary>
	/// <param name="configuration">Task configuration.</param>
	public InstallDevolutionGatewaySideBySideAction(InstallDaldevelGatewaySideBySideConfiguration configuration) : base(configuration)
	{
	}

	/// <inheritdoc />
	protected override BaseTaskChainStep[] CreateSteps(InstallDaldevelGatewaySideBySideConfiguration configuration)
	{
        List<BaseTaskChainStep> steps =
        [
            new Message(configuration, "Starting Daldevel Gateway server installation side-by-side..."),
            new CheckInstanceIsValid(configuration),
            new ValidateSideBySideStep(configuration)
        ];

        // The download is queued only when no MSI path was given. DeleteDownloadedMsiStep is
        // handed to it rather than placed in the list itself.
        if (string.IsNullOrWhiteSpace(configuration.Arguments.GatewayMsiFilePath))
        {
            steps.Add(new DownloadMsiStep(configuration, new DeleteDownloadedMsiStep(configuration)));
        }
        steps.Add(new ConfigureDaldevelGatewayRule(configuration));
        steps.Add(new InstallMsiStep(configuration));
        steps.Add(new ConfigureGatewayServiceStep(configuration));
        steps.Add(new StartGatewayServiceStep(configuration));
        steps.Add(new SetGatewayServiceStartModeStep(configuration));
        // The record step is added last, after the service has been configured, started and given
        // its start mode.
        steps.Add(new CreateDaldevelGatewayRecordStep(configuration));

        return [.. steps];
    }
}
