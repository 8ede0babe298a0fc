using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway;

/// <summary>
/// Uninstall gateway server.
/// </summary>
public class UninstallDaldevelGatewayAction : BaseAction<UninstallDaldevelGatewayConfiguration>
{
	/// <summary>
	/// Creates a new instance of the <see cref="UninstallDaldevelGatewayAction" /> class.
	/// </summary>
	/// <param name="configuration">Task configuration.</param>
	public UninstallDaldevelGatewayAction(UninstallDaldevelGatewayConfiguration configuration) : base(configuration)
	{
	}

	/// <inheritdoc />
	protected override BaseTaskChainStep[] CreateSteps(UninstallDaldevelGatewayConfiguration configuration)
	{
		// Stopping the service comes first, so the uninstall does not run against a live service.
		// VerifyServiceDeleted then confirms that the service entry is gone.
		return new BaseTaskChainStep[]
		{
			new Message(configuration, "Starting Daldevel Gateway server uninstallation..."),
			new StopGatewayServiceStep(configuration),
			new UninstallMsiStep(configuration),
			new VerifyServiceDeletedStep(configuration)
		};
	}
}
