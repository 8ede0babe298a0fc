/*
 * Builds the update chain on InstallMsiDaldevelGatewayConfiguration. That configuration carries
 * only the MSI path, release type and logger, with no listener or certificate settings, so no
 * service configuration step is added. The service is stopped first and started again only after
 * InstallMsiStep.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UpdateDaldevelGateway;

/// <summary>
/// Updates Daldevel Gateway server.
/// </summary>
public class UpdateDaldevelGatewayAction : BaseAction<InstallMsiDaldevelGatewayConfiguration>
{
	/// <summary>
	/// Creates a new instance of the <see cref="UpdateDaldevelGatewayAction" /> class.
	/// </summary>
	/// <param name="configuration">Task configuration.</param>
	public UpdateDaldevelGatewayAction(InstallMsiDaldevelGatewayConfiguration configuration) : base(configuration)
	{
	}

	/// <inheritdoc />
	protected override BaseTaskChainStep[] CreateSteps(InstallMsiDaldevelGatewayConfiguration configuration)
	{
		List<BaseTaskChainStep> steps = [];
		steps.Add(new Message(configuration, "Updating Daldevel Gateway server..."));
        // Stopping comes before the download, so the service stays stopped while the installer is
        // fetched and installed.
        steps.Add(new StopGatewayServiceStep(configuration));
		// A blank MSI path queues the download. GatewayLatestVersion is looked up lazily from
		// GatewayReleaseType the first time it is read.
		if (string.IsNullOrWhiteSpace(configuration.Arguments.GatewayMsiFilePath))
		{
		    steps.Add(new DownloadMsiStep(configuration, new DeleteDownloadedMsiStep(configuration)));
		}
		steps.Add(new InstallMsiStep(configuration));
        steps.Add(new StartGatewayServiceStep(configuration));
        steps.Add(new SetGatewayServiceStartModeStep(configuration));

        return [.. steps];
    }
}
