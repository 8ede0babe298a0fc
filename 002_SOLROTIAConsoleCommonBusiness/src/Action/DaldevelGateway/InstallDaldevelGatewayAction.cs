/*
 * Builds the ordered step chain that installs the gateway MSI and then sets up its Windows
 * service, with every step sharing one InstallDaldevelGatewayConfiguration. Steps are listed in
 * run order, so arguments are validated before any download and the service is configured before
 * it is started.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Installs a new Daldevel Gateway server.
/// </summary>
public class InstallDaldevelGatewayAction : BaseAction<InstallDaldevelGatewayConfiguration>
{
	/// <summary>
	/// Creates a new instance of the <see cref="InstallDaldevelGatewayAction" /> class.
	/// </summary>
	/// <param name="configuration">Task configuration.</param>
	public InstallDaldevelGatewayAction(InstallDaldevelGatewayConfiguration configuration) : base(configuration)
	{
	}

	/// <inheritdoc />
	protected override BaseTaskChainStep[] CreateSteps(InstallDaldevelGatewayConfiguration configuration)
	{
		List<BaseTaskChainStep> steps = [];
		steps.Add(new Message(configuration, "Starting Daldevel Gateway server installation..."));
        steps.Add(new ValidateArgumentsStep(configuration));

		// A blank or whitespace path means no installer was supplied, and the same test makes
		// MsiInstallerPath resolve to DaldevelGateway.msi inside TempFolder. A supplied path skips
		// the download and is used as it is.
		if (string.IsNullOrWhiteSpace(configuration.Arguments.GatewayMsiFilePath))
		{
		    steps.Add(new DownloadMsiStep(configuration, new DeleteDownloadedMsiStep(configuration)));
		}
        steps.Add(new InstallMsiStep(configuration));
        steps.Add(new ConfigureGatewayServiceStep(configuration));
	    steps.Add(new StartGatewayServiceStep(configuration));
	    steps.Add(new SetGatewayServiceStartModeStep(configuration));

        return [.. steps];
    }
}
