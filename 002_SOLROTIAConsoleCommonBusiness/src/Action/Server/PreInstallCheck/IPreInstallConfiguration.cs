using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;

/// <summary>
/// Configuration of the steps that load and evaluate the checks shipped with a package
/// before it is installed.
/// </summary>
public interface IPreInstallConfiguration : IActionConfiguration
{
    IInstanceInformation CurrentInstanceInformation { get; }

    string InstallationZipPath { get; }

    SOLROTIAProductVersion LatestVersion { get; }

    Business.PreInstallCheck.PreInstallCheckContext PreInstallCheckContext { get; }

    Business.PreInstallCheck.PreInstallInformation PreInstallInformation { get; set; }

    TempFolderConfiguration TempFolder { get; }
}
