/*
 * Builds the shortest gateway chain: a message, an optional DownloadMsiStep and InstallMsiStep,
 * with no validation or service steps.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Installs Daldevel Gateway server.
/// </summary>
public class InstallMsiDaldevelGatewayAction : BaseAction<InstallMsiDaldevelGatewayConfiguration>
{
	/// <summary>
	/// Creates a new instance of the <see cref="InstallMsiDaldevelGatewayAction" /> class.
	/// </summary>
	/// <param name="configuration">Task configuration.</param>
	public InstallMsiDaldevelGatewayAction(InstallMsiDaldevelGatewayConfiguration configuration) : base(configuration)
	{
	}

	/// <inheritdoc />
	protected override BaseTaskChainStep[] CreateSteps(InstallMsiDaldevelGatewayConfiguration configuration)
	{
		List<BaseTaskChainStep> steps = [];
		steps.Add(new Message(configuration, "Starting Daldevel Gateway server installation..."));

		// With GatewayMsiFilePath blank, MsiInstallerPath falls back to DaldevelGateway.msi in
		// TempFolder, a folder named from DateTime.Now.Ticks that the constructor creates. A
		// supplied path is returned unchanged, and no download step is queued.
		if (string.IsNullOrWhiteSpace(configuration.Arguments.GatewayMsiFilePath))
		{
		    steps.Add(new DownloadMsiStep(configuration, new DeleteDownloadedMsiStep(configuration)));
		}
        steps.Add(new InstallMsiStep(configuration));

		return [.. steps];
	}
}
