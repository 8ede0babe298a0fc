namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;

/// <summary>
/// The gateway installer package and the folder it is run from.
/// </summary>
public interface IInstallMsiDaldevelGatewayConfiguration : IActionConfiguration
{
    /// <summary>
    /// The newest gateway package of the chosen release channel, downloaded when no package
    /// is given.
    /// </summary>
    GatewayProductVersion GatewayLatestVersion { get; }

    string MsiInstallerPath { get; }

    string TempFolder { get; }
}
